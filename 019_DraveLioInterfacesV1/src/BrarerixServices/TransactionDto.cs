/*
 * Holds one transaction as strings plus an integer Amount, with read-only DateTime views parsed
 * from the Time and BelegDatum strings. Most strings start empty, but ArtNr and ReNr start null.
 * Equals compares nine string fields and, when a comparison throws, logs through
 * BrarerixLogger.LogBook instead of passing the exception on. GetHashCode mixes the fields into
 * one int.
 */
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public class TransactionDto
    {
        public int Amount { get; set; }
        public String ArtNr { get; set; }
        public String ReNr { get; set; }

        #region Properties

        public String KdNr { get; set; } = "";
        public String ObjNr { get; set; } = "";
        public String SnNr { get; set; } = "";
        public String Vorgang { get; set; } = "";

        public String BelegDatum { get; set; } = "";

        /// <summary>
        /// Parsed on every read with DateTime.Parse under the current culture, so the same text can
        /// give different results on differently configured machines.
        /// </summary>
        public DateTime? TimeValue
        {
            get
            {
                DateTime? outData = null;
                try
                {
                    // Any failure gives null: the default "" throws FormatException and a null
                    // Time throws ArgumentNullException, and both are caught here.
                    outData = DateTime.Parse(Time);
                }
                catch (Exception)
                {
                }
                return outData;
            }
        }

        /// <summary>
        /// Follows the same rule as TimeValue: "" or unparseable text returns null rather than
        /// throwing.
        /// </summary>
        public DateTime? BelegDatumValue
        {
            get
            {
                DateTime? outData = null;
                try
                {
                    outData = DateTime.Parse(BelegDatum);
                }
                catch (Exception)
                {
                }
                return outData;
            }
        }

        public String Status { get; set; } = "";

        public String Time { get; set; } = "";

        public String Quelle { get; set; } = "";

        public override bool Equals(object obj)
        {
            try
            {
                TransactionDto the_test = obj as TransactionDto;
                if (the_test == null) { return false; }
                else
                {
                    // Makes an ordinal, case-sensitive match of nine fields. A non-TransactionDto
                    // or null never gets here. Amount and Quelle are ignored, so two records
                    // differing only in Amount compare equal. A null field on this side throws,
                    // and the catch turns that into false.
                    return this.Time.Equals(the_test.Time) && this.KdNr.Equals(the_test.KdNr)
                                                           && this.ArtNr.Equals(the_test.ArtNr) && this.SnNr.Equals(the_test.SnNr)
                                                           && this.ReNr.Equals(the_test.ReNr) && this.Vorgang.Equals(the_test.Vorgang)
                                                           && this.BelegDatum.Equals(the_test.BelegDatum) && this.ObjNr.Equals(the_test.ObjNr)
                                                           && this.Status.Equals(the_test.Status);
                }
            }
            catch (Exception ex)
            {
                // The error is logged, and execution then falls through to return false.
                BrarerixLogger.LogBook.LogEntry("transaction_eqls(3345QA)", ex, "");
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Applies a multiply-add over Amount and eight strings; EqualityComparer gives 0 for
            // null strings, so no field can throw here.
            int hashCode = -1781621872;
            hashCode = hashCode * -1521134295 + Amount.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ArtNr);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(KdNr);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ObjNr);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReNr);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SnNr);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Vorgang);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BelegDatum);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Time);
            return hashCode;
        }

        #endregion Properties
    }
}
