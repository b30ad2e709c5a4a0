using System.Net;

namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    /// <summary>
    /// Carries the error text and status of a failed HTTP call; it is used as the payload of
    /// BrarerixOloServerException.
    /// </summary>
    public class HttpError
    {
        public string Error { get; set; }
        public string Exception { get; set; }
        public HttpStatusCode StatusCode { get; set; }
    }
}
