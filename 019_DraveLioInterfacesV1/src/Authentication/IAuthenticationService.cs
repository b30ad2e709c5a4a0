using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// This interface expose DraveLio user login 
    /// </summary>
    public interface IAuthenticationService
    {
        /// <summary>
        /// Automatically open the DraveLio user login 
        /// </summary>
        /// <returns></returns>
        Task LoginUserAsync();        

    }
}
