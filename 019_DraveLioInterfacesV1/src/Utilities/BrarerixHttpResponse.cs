/*
 * Carries the status code and body text of a server reply.
 */
using System.Net;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class BrarerixHttpResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Content { get; set; }
    }
}
