/*
 * Holds fetched text plus an error message, empty on success.
 */
namespace DraveLio.Interfaces.V1.Utilities
{
    public class QueryResult
    {
        public string Content { get; set; }

        public string ErrorMessage { get; set; }
    }
}
