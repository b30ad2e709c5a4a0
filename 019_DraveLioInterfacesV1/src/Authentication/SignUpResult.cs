namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// Outcome of a sign-up: whether the user is already confirmed and the user's identifier.
    /// </summary>
    public class SignUpResult
    {
        public bool UserConfirmed { get; set; }

        public string UserSub { get; set; }
    }
}
