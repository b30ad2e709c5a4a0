using System.Net;

namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// Outcome of sending the sign-up confirmation code again.
    /// </summary>
    public class ResendCodeResult
    {
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
