/*
 * Serializable form of a log page that holds only its FileLogPage string. mapFromModelObjectToDto
 * returns null for a null page and otherwise copies that single value into a new object.
 */
namespace DraveLio.Repository.V1 {
    using DraveLio.Model.LogBook;

    /// <summary>
    /// Wird verwendet um ein Logpage zu serialisisieren
    /// </summary>
    public class GsLogPage {

        public string FileLogPage { get; set; }

        public static GsLogPage mapFromModelObjectToDto(LogPage logPage) {
            if (logPage == null) {
                return null;
            }

            var result = new GsLogPage ();
            result.FileLogPage = logPage.FileLogPage;
            return result;
        }
    }

}
