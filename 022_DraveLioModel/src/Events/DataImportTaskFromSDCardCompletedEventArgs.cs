/*
 * Event data for a finished SD card import: a timestamp and a message, fixed at construction.
 */
using System;

namespace DraveLio.Model.Events
{
	public class DataImportTaskFromSDCardCompletedEventArgs : EventArgs
	{
		public DataImportTaskFromSDCardCompletedEventArgs(DateTime dateTime, string message)
		{
			Datetime = dateTime;
			Message = message;
		}

		public DateTime? Datetime { get; private set; }
		public string Message { get; private set; }
	}

}
