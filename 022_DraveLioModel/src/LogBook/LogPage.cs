namespace DraveLio.Model.LogBook
{
    /// <summary>
    /// One page (file) of the log book; a new page is started every day.
    /// </summary>
    public class LogPage
    {
        public LogPage(string fileLogPage)
        {
            FileLogPage = fileLogPage;
        }

        /// <summary>
        /// Absolute file name of the page.
        /// </summary>
        public string FileLogPage { get; }
    }
}
