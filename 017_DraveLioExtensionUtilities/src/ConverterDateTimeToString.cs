/*
 * Formats a nullable date with the "F" pattern, full date plus long time, and returns an empty
 * string for null or non-DateTime values.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(DateTime?),typeof(string))]
	public class ConverterDateTimeToString : IValueConverter
	{
		private CultureInfo m_currentCulture;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = "";
			// The thread culture is captured on the first call and reused by this instance, so the
			// binding's culture argument and later culture changes are ignored.
			if (m_currentCulture == null)
			{
				m_currentCulture = Thread.CurrentThread.CurrentCulture;
			}
			var dateTime = value as DateTime?;
			if (dateTime.HasValue)
			{
				result = dateTime.Value.ToString("F", m_currentCulture);
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}
}
