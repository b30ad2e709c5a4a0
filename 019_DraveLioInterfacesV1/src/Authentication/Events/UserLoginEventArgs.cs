using System;

namespace DraveLio.Interfaces.V1.Authentication.Events
{
    /// <summary>
    /// Raised when the user signs in or out.
    /// </summary>
    public class UserLoginEventArgs : EventArgs
    {
        public UserLoginEventArgs(bool isLogIn)
        {
            IsLogIn = isLogIn;
        }

        public bool IsLogIn { get; private set; }
    }
}
