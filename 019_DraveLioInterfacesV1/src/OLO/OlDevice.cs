/*
 * Carries one device's three string values (SnNr, ReNr, Time) and prints them on a single line.
 * OlItem.convertToOlDevice builds instances of it, and OlDealer looks them up by SnNr.
 */
namespace DraveLio.Interfaces.V1.OLO
{
    public class OlDevice
    {
        /// <summary>
        /// The values are stored as given, without checks.
        /// </summary>
        public OlDevice(string time, string sn_nr, string re_nr)
        {
            this.Time = time;
            this.SnNr = sn_nr;
            this.ReNr = re_nr;
        }

        public string ReNr { get; set; }

        public string SnNr { get; set; }

        public string Time { get; set; }

        /// <summary>
        /// This tests the argument rather than this instance, and returns true for any non-null
        /// device.
        /// </summary>
        public bool isValidOlDevice(OlDevice ol_device)
        {
            if (ol_device == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The output order is SnNr, ReNr, Time, separated by pipes. Null values appear as empty
        /// text.
        /// </summary>
        public override string ToString()
        {
            return "SeNr: " + SnNr +
                   " | ReNr: " + ReNr +
                   " | Zeit: " + Time;
        }

        /// <summary>
        /// Like the other private checks, this rejects only null.
        /// </summary>
        private bool isValidRechnungsnummer(string rechnungsnummer)
        {
            if (rechnungsnummer == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidSeriennummer(string seriennummer)
        {
            if (seriennummer == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidZeit(string zeit)
        {
            if (zeit == null)
            {
                return false;
            }

            return true;
        }
    }
}
