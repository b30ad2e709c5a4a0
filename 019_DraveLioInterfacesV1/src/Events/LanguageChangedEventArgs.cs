/*
 * Carries a language id, a message and the local time at construction, all get-only.
 */
using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class LanguageChangedEventArgs : EventArgs
    {
        public LanguageChangedEventArgs(string languageId, string message)
        {
            // A null id falls back to "en", while an empty string is kept as is.
            LanguageId = languageId == null ? "en" : languageId;
            this.Message = message;
            Datetime = DateTime.Now;
        }

        public DateTime? Datetime { get; }
        public string LanguageId { get; }

        public string Message { get; }
    }
}
