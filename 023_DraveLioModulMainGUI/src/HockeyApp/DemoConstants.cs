namespace DraveLio.Modul.MainGUI.HockeyApp
{
    /// <summary>
    /// Class for storing global constants
    /// </summary>
    class DemoConstants
    {
        #region statische Felder

        /// <summary>
        /// The ID of the app (provided by hockeyapp.net)
        /// </summary>
        public static string YOUR_APP_ID = "YOUR_APP_ID"; // CHANGE TO YOUR UNIQUE APP ID

        /// <summary>
        /// The APP secret that is used as an identifier (provided by hockeyapp.net)
        /// </summary>
        public static string YOUR_APP_SECRET = "YOUR_APP_SECRET"; // CHANGE TO YOUR UNIQUE APP SECRET

        /// <summary>
        /// The email of the user using this user name, when the hockeyapp dialog is cancelled
        /// </summary>
        public static string USER_EMAIL = "jane.doe@company.example"; // CHANGE TO THE EMAIL OF THE USER USING THIS USERNAME

        /// <summary>
        /// The user name of the user using an account
        /// </summary>
        public static string USER_NAME = "Jane Doe"; // CHANGE TO THE NAME OF THE USER USING THIS USERNAME
        #endregion
    }
}
