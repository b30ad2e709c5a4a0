/*
 * Holds one dealer record together with the devices attached to it. The constructor stores nine
 * strings as given. The device list is created on the first addDevice call, and each addDevice
 * call resets Geraete to the list's count. isOriginalDevice searches that list by serial number.
 * ToString renders every field, including the private ones, as labelled lines. The private
 * isValid* checks only compare their argument with null.
 */
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.OLO
{
    public class OlDealer
    {
        /// <summary>
        /// Every argument is stored unchanged, without checks. Devices stays null and Geraete stays
        /// 0 until addDevice is called.
        /// </summary>
        public OlDealer(string time, string kdnr, string group, string name, string address, string email, string tel, string fax, string internet)
        {
            this.Time = time;
            this.KdNr = kdnr;
            this.Group = group;
            this.Name = name;
            this.Anschrift = address;
            this.Email = email;
            this.Tel = tel;
            this.Fax = fax;
            this.Internet = internet;
        }

        public string Anschrift { get; set; }
        /// <summary>
        /// The public setter lets any value be written here, but the next addDevice call overwrites
        /// it with the device count.
        /// </summary>
        public int Geraete { get; set; }
        public string Group { get; set; }
        public string KdNr { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string Time { get; set; }

        /// <summary>
        /// This is null until the first addDevice call, so getDevices returns null for a dealer
        /// that has no devices.
        /// </summary>
        private List<OlDevice> Devices { get; set; }
        private string Email { get; set; }
        private string Fax { get; set; }
        private string Internet { get; set; }

        /// <summary>
        /// The list is created on first use, and duplicates are not filtered. Adding the same
        /// device twice therefore gives Geraete 2. After three calls, Geraete is 3.
        /// </summary>
        public void addDevice(OlDevice device)
        {
            if (Devices == null)
            {
                Devices = new List<OlDevice>();
            }

            Devices.Add(device);
            this.Geraete = Devices.Count;
        }

        /// <summary>
        /// This returns the stored list itself. Items a caller adds to it directly do not update
        /// Geraete.
        /// </summary>
        public List<OlDevice> getDevices()
        {
            return Devices;
        }

        /// <summary>
        /// With no devices this returns false. Otherwise it does a linear, case-sensitive ordinal
        /// match against each device's SnNr. Because Equals is called on SnNr, every stored device
        /// needs a non-null SnNr.
        /// </summary>
        public bool isOriginalDevice(string seriennummer)
        {
            if (Devices == null)
            {
                return false;
            }

            foreach (OlDevice device in Devices)
            {
                if (device.SnNr.Equals(seriennummer))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This tests the passed dealer, not this instance, and returns true for any non-null
        /// argument.
        /// </summary>
        public bool isValidOlDealer(OlDealer ol_dealer)
        {
            if (ol_dealer == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null fields show as empty text, because string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            result += ("Name: " + this.Name +
                       "\nKundennummer: " + this.KdNr +
                       "\nGruppe: " + this.Group +
                       "\nAnschrift: " + this.Anschrift +
                       "\nE-Mail: " + this.Email +
                       "\nTelefon: " + this.Tel +
                       "\nFax: " + this.Fax +
                       "\nInternet: " + this.Internet +
                       "\nGeräte: " + this.Geraete);

            return result;
        }

        /// <summary>
        /// This and the checks below return false only for null, so empty or whitespace strings
        /// pass.
        /// </summary>
        private bool isValidAnschrift(string anschrift)
        {
            if (anschrift == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidEmail(string email)
        {
            if (email == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidFax(string fax)
        {
            if (fax == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidGeraete(string geraete)
        {
            if (geraete == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidGruppe(string gruppe)
        {
            if (gruppe == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidInternet(string internet)
        {
            if (internet == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidKundennummer(string kundennummer)
        {
            if (kundennummer == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidName(string name)
        {
            if (name == null)
            {
                return false;
            }

            return true;
        }

        private bool isValidTelefon(string telefon)
        {
            if (telefon == null)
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
