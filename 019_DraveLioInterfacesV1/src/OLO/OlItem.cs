/*
 * Keeps one item as a flat set of strings; counts and dates are not parsed. convertToOlDevice
 * projects Time, SnNr and ReNr into a new OlDevice, which is the type OlDealer stores. Each
 * hasValid* method reports only whether its one field is non-null. OloEvaluator passes lists of
 * these items to the Python feature script.
 */
namespace DraveLio.Interfaces.V1.OLO
{
    public class OlItem
    {
        /// <summary>
        /// With every field left null, every hasValid* method returns false until the properties
        /// are set.
        /// </summary>
        public OlItem()
        {
        }

        /// <summary>
        /// The parameter order differs from the property order: objnr comes before amount, and
        /// amount is stored in Anzahl. Callers must pass arguments in this order.
        /// </summary>
        public OlItem(string belegDatum, string time, string kdnr, string artnr, string snnr, string renr, string vorgang, string objnr, string amount, string status, string quelle)
        {
            BelegDatum = belegDatum;
            this.Time = time;
            KdNr = kdnr;
            ArtNr = artnr;
            SnNr = snnr;
            ReNr = renr;
            Vorgang = vorgang;
            ObjNr = objnr;
            Anzahl = amount;
            this.Status = status;
            Quelle = quelle;
        }

        public string Anzahl { get; set; }

        public string ArtNr { get; set; }

        public string BelegDatum { get; set; }

        public string KdNr { get; set; }

        public string ObjNr { get; set; }

        public string Quelle { get; set; }

        public string ReNr { get; set; }

        public string SnNr { get; set; }

        public string Status { get; set; }

        public string Time { get; set; }

        public string Vorgang { get; set; }

        /// <summary>
        /// Each call builds a new OlDevice from the current values, so later edits to this item do
        /// not change devices created earlier.
        /// </summary>
        public OlDevice convertToOlDevice()
        {
            return new OlDevice(Time, SnNr, ReNr);
        }

        /// <summary>
        /// Only null fails, so an empty or non-numeric Anzahl passes. The same null-only rule holds
        /// for every hasValid* method below.
        /// </summary>
        public bool hasValidAnzahl()
        {
            if (Anzahl == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidArtikelnummer()
        {
            if (ArtNr == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidKundennummer()
        {
            if (KdNr == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidObjektnummer()
        {
            if (ObjNr == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidQuelle()
        {
            if (Quelle == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidRechnugsnummer()
        {
            if (ReNr == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidSeriennummer()
        {
            if (SnNr == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidStatus()
        {
            if (Status == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The value checked here is the Vorgang property.
        /// </summary>
        public bool hasValidStornonummer()
        {
            if (Vorgang == null)
            {
                return false;
            }

            return true;
        }

        public bool hasValidZeit()
        {
            if (Time == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An instance method always runs on a non-null receiver, so this returns true for any
        /// instance it is called on.
        /// </summary>
        public bool isValid()
        {
            if (this == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Time is not included in this text. Null fields print as empty.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            result += "Seriennummer: " + SnNr +
                "\nArtikelnummer: " + ArtNr +
                "\nKundennummer: " + KdNr +
                "\nRechnungsnummer: " + ReNr +
                "\nVorgang: " + Vorgang +
                "\nBelegDatum: " + BelegDatum +
                "\nObjektnummer: " + ObjNr +
                "\nAnzahl: " + Anzahl +
                "\nStatus: " + Status +
                "\nQuelle: " + Quelle;

            return result;
        }
    }
}
