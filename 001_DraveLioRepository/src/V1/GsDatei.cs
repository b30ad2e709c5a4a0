using DraveLio.Model;
using DraveLio.Repository;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Deserialisation of the abstract file entry goes through BrarerixDateiConverter.
    /// </summary>
    [JsonConverter(typeof(BrarerixDateiConverter))]
    public abstract class AGsDatei
    {
        public string? FileFullName { get; set; }
        public string? BrarerixType { get; set; }

        /// <summary>
        /// BrarerixType is not checked here; every entry is turned into a Datei from its full file
        /// name.
        /// </summary>
        public static Datei? mapDateiObject(AGsDatei? input)
        {
            if (input == null) return null;
            Datei Output = new Datei(input.FileFullName);
            return Output;
        }


        /// <summary>
        /// A null list gives null, while an empty list gives an empty list.
        /// </summary>
        public static List<Datei>? mapListeDateienObjects(List<AGsDatei>? listInputs)
        {
            if (listInputs == null) return null;
            List<Datei> result = new List<Datei>();
            foreach (AGsDatei gsDatei in listInputs)
            {
                Datei dto = new Datei(gsDatei.FileFullName);
                result.Add(dto);
            }
            return result;
        }
    }

    public class GsDatei : AGsDatei
    {

        public const string ObjectTypeName = nameof(GsDatei);


    }
}
