/*
 * Plain data holders for service exchanges, such as messages, device lock and reset flags, dialog
 * notifications, ping results and request errors. RequestErrorManager keeps a list of request
 * errors and uses RequestError's serial-number equality to skip duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public class CustomMessage
    {
        public string Details { get; set; }

        public string Message { get; set; }

        public string Title { get; set; }
    }

    public class DeviceDto
    {
        public string SerialNummer { get; set; }
    }

    public class DeviceStates
    {
        public bool  IsDeviceInLockedList { get; set; }
        public bool IsDeviceInResetList { get; set; }
        public string SerialNumber { get; set; }
    }

    public class DialogNotification
    {
        public CustomMessage CustomMessage { get; set; }

        public bool IsNotificationActiv { get; set; }

        public int MinimumDialogProVersion { get; set; }

    }

    public class PingResponse
    {
        public string Content { get; set; }
        public int StatusCode { get; set; }
    }

    public class RequestError
    {
        public string ArtikelNummer { get; set; }

        public string Message { get; set; }

        public string SerialNumber { get; set; }

        public string StackTrace { get; set; }

        /// <summary>
        /// Two errors match on SerialNumber alone, compared ordinally and case-sensitively. An
        /// object that is not a RequestError, or whose serial number is null or empty, never
        /// matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            var temp = obj as RequestError;

            if (string.IsNullOrEmpty(temp?.SerialNumber))
            {
                return false;
            }

            return temp.SerialNumber.Equals(this.SerialNumber);
        }
    }

  public class RequestErrorManager
    {
        public void Add(RequestError error)
        {
            // With serial-number equality, a second error for serial "A" is dropped and the first
            // is kept. Errors whose serial number is null or empty never count as duplicates, so
            // each one is added.
            if (!this.RequestErrors.Contains(error))
            {
                this.RequestErrors.Add(error);
            }
        }

        public void ClearAll()
        {
            RequestErrors.Clear();
        }

        public List<RequestError> RequestErrors { get; private set; } = new List<RequestError>();

        public void Remove(RequestError error)
        {
            // List.Remove deletes the first stored entry with the same serial number, which need
            // not be the instance passed in.
            if (this.RequestErrors.Contains(error))
            {
                this.RequestErrors.Remove(error);
            }
        }
    }
}
