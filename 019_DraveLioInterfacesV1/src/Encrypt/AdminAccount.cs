namespace DraveLio.Interfaces.V1.Encrypt
{
    /// <summary>
    /// The administrator account read from the account file next to the settings; the states
    /// service checks it before it turns on the administrator mode.
    /// </summary>
    public class AdminAccount
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public bool IsValidAccount { get; set; }
    }
}
