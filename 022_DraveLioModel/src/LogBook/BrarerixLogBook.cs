namespace DraveLio.Model.LogBook
{
    /// <summary>
    /// The log book of a workspace, kept in its LogBook directory.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class BrarerixLogBook : ALogBook
    {
        public BrarerixLogBook(string logBookDirectory)
            : base(logBookDirectory)
        {
        }
    }
}
