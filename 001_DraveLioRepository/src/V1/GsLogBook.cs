namespace DraveLio.Repository.V1 {
    using System.Collections.ObjectModel;

    using DraveLio.Model.LogBook;

    public class GsLogBook {

        public GsLogPage CurrentLogPage { get; set; }

        public  ObservableCollection<GsLogPage> LogPages { get; set; }

        /// <summary>
        /// Null gives null. The exact type check means subclasses of BrarerixLogBook also give
        /// null.
        /// </summary>
        public static GsLogBook mapFromModelObjectToDto(ALogBook logPage) {
            if(logPage == null) {
                return null;
            }

            GsLogBook result = null;
            if(logPage.GetType() == typeof(BrarerixLogBook)){
                result = new GsLogBook();
                result.CurrentLogPage = GsLogPage.mapFromModelObjectToDto(logPage.CurrentLogPage);
            }
            return result;
        }
    }
}
