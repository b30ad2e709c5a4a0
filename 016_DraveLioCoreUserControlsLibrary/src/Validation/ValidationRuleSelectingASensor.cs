/*
 * WPF validation rule for sensor selection. The value passes only when it is an ASensor that is
 * not a SensorNoType; anything else, including another type, fails with the no-sensor message.
 */
using System.Globalization;
using System.Windows.Controls;
using DraveLio.Model;
using DraveLio.Model.Sensors;

namespace DraveLio.Core.UserControls.Library.Validation
{
    public class ValidationRuleSelectingASensor : ValidationRule
    {
        #region Overrides of ValidationRule

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value is ASensor sensor)
            {
                // A SensorNoType instance gets the same result as no selection at all.
                return sensor is SensorNoType
                    ? new ValidationResult(false, Resources.Resources.strNoSensorSelected)
                    : ValidationResult.ValidResult;
            }
            else
            {
                return new ValidationResult(false, Resources.Resources.strNoSensorSelected);
            }
        }

        #endregion
    }
}
