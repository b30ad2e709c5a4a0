/*
 * Maps other project metadata (caption, XAML document text, last-item location and a file list) in
 * both directions. Both static methods share the name mapBrarerixCharge and differ only by
 * parameter type, so the argument's static type decides the direction. Going out, each file
 * becomes a new GsDatei carrying only its FileFullName and a "GsDatei" tag. Coming back, each
 * entry goes through AGsDatei.mapDateiObject. A null input gives null either way.
 */
namespace DraveLio.Repository.V1 {
    using System.Collections.Generic;

    using DraveLio.Model;

    public class GsOtherMetaData {

        public string Caption { get; set; }

        public string DocumentXaml { get; set; }

        public string BrarerixType { get; set; }

        /// <summary>
        /// SammlungBrarerixDatei
        /// </summary>
        public List<GsDatei> ListBrarerixDateien { get; set; }

        public string LocationLastItem { get; set; }

        /// <summary>
        /// Model to DTO direction. The result always has a non-null list, empty when the model's
        /// list is null, so the JSON carries an empty array rather than null.
        /// </summary>
        public static GsOtherMetaData mapBrarerixCharge(OtherMetaData input) {
            GsOtherMetaData result = null;

            if (input != null) {

                result = new GsOtherMetaData();
                result.BrarerixType = nameof(GsOtherMetaData);
                result.Caption = input.Caption;
                result.DocumentXaml = input.DocumentXaml;
                result.LocationLastItem = input.LocationLastItem;

                result.ListBrarerixDateien = new List<GsDatei>();
                if (input.ListBrarerixDateien != null) {
                    foreach (var it in input.ListBrarerixDateien) {

                        // The BrarerixType lets BrarerixDateiConverter accept the entry when it is
                        // read back.
                        GsDatei gsDatei = new GsDatei {
                            BrarerixType = nameof(GsDatei),
                            FileFullName = it.FileFullName
                        };
                        result.ListBrarerixDateien.Add(gsDatei);
                    }
                }
                result.LocationLastItem = input.LocationLastItem;
            }
            return result;
        }

        /// <summary>
        /// DTO to model direction. BrarerixType is not read here. Files are appended to the list
        /// the new OtherMetaData already holds, and a null DTO list adds none.
        /// </summary>
        public static OtherMetaData mapBrarerixCharge(GsOtherMetaData input) {
            if (input == null) {
                return null;
            }

            var result = new OtherMetaData {
                Caption = input.Caption,
                DocumentXaml = input.DocumentXaml,
                LocationLastItem = input.LocationLastItem
            };

            if (input.ListBrarerixDateien != null) {
                foreach (var it in input.ListBrarerixDateien) {
                    // Each entry is converted by AGsDatei.mapDateiObject, so the model list
                    // receives whatever that method returns for it.
                    result.ListBrarerixDateien.Add(AGsDatei.mapDateiObject(it));
                }
            }

            return result;
        }
    }
}
