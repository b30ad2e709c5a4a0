/*
 * Converts client, billing and measurement-site addresses between the ACommonAdress model and JSON
 * DTOs. The forward mapper picks a Gs subclass from the model's runtime type and writes that
 * subclass's name into BrarerixType. The reverse mapper reads that string to choose the model
 * class, and both then copy the same nine text fields. A round trip therefore depends on the tag
 * written here matching the names compared on reading.
 */
using DraveLio.Model;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;

namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Deserialisation of the abstract address goes through BrarerixCommonAddressConverter.
    /// </summary>
    [JsonConverter(typeof(BrarerixCommonAddressConverter))]
    public abstract class AGsCommonAdress
    {

        public string? Caption
        {
            get;
            set;
        }
        public string? CityTown
        {
            get;
            set;
        }
        public string? Country
        {
            get;
            set;
        }
        public string? Email
        {
            get;
            set;
        }

        public string? BrarerixType
        {
            get;
            set;
        }

        public string? Homepage
        {
            get;
            set;
        }
        public string? Name
        {
            get;
            set;
        }
        public string? PostCode
        {
            get;
            set;
        }

        public string? StreetAdress
        {
            get;
            set;
        }
        public string? Telephone
        {
            get;
            set;
        }

        /// <summary>
        /// addressIn is not marked nullable, but a null input fails every type test and returns
        /// null, as does any address of another type.
        /// </summary>
        public static AGsCommonAdress? mapModelObject(ACommonAdress addressIn)
        {
            AGsCommonAdress? output = null;

            // The tests run in this order, so an object that passes more than one of them is
            // tagged by the first.
            if (addressIn is ClientAdress)
            {
                output = new GsClientAdress();
                // The tag is the Gs class name, the same string that mapModelObjectReverse
                // compares against.
                output.BrarerixType = typeof(GsClientAdress).Name;
            }
            else if (addressIn is BillingAdress)
            {
                output = new GsBillingAdress();
                output.BrarerixType = typeof(GsBillingAdress).Name;
            }
            else if (addressIn is MeasurementSite)
            {
                output = new GsMeasurementSite();
                output.BrarerixType = typeof(GsMeasurementSite).Name;
            }

            if (output == null) return null;

            output.Name = addressIn.Name;
            output.Caption = addressIn.Caption;
            output.CityTown = addressIn.CityTown;
            output.StreetAdress = addressIn.StreetAdress;
            output.PostCode = addressIn.PostCode;
            output.Country = addressIn.Country;
            output.Telephone = addressIn.Telephone;
            output.Email = addressIn.Email;
            output.Homepage = addressIn.Homepage;

            return output;
        }

        /// <summary>
        /// Chooses the model type from the stored BrarerixType string, so renaming a Gs address
        /// class breaks loading of saved files; an unknown or null type gives null.
        /// </summary>
        public static ACommonAdress? mapModelObjectReverse(AGsCommonAdress? addressIn)
        {
            ACommonAdress? output = null;
            if (addressIn == null) return null;
            // String == compares ordinally and is case-sensitive, and a null tag matches none of
            // the branches.
            if (addressIn.BrarerixType == typeof(GsBillingAdress).Name) output = new BillingAdress();
            else if (addressIn.BrarerixType == typeof(GsMeasurementSite).Name) output = new MeasurementSite();
            else if (addressIn.BrarerixType == typeof(GsClientAdress).Name) output = new ClientAdress();

            if (output == null) return null;


            // The copied fields mirror mapModelObject exactly, so adding a field means updating
            // both methods.
            output.Name = addressIn.Name;
            output.Caption = addressIn.Caption;
            output.CityTown = addressIn.CityTown;
            output.StreetAdress = addressIn.StreetAdress;
            output.PostCode = addressIn.PostCode;
            output.Country = addressIn.Country;
            output.Telephone = addressIn.Telephone;
            output.Email = addressIn.Email;
            output.Homepage = addressIn.Homepage;

            return output;
        }
    }

    /// <summary>
    /// Empty subclass whose class name is the client-address tag.
    /// </summary>
    public class GsClientAdress : AGsCommonAdress
    {
    }
    /// <summary>
    /// Empty subclass whose class name is the billing-address tag.
    /// </summary>
    public class GsBillingAdress : AGsCommonAdress
    {
    }

    /// <summary>
    /// Empty subclass whose class name is the measurement-site tag.
    /// </summary>
    public class GsMeasurementSite : AGsCommonAdress
    {
    }
}
