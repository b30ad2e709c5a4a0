/*
 * Keeps the application name and version as constants and joins them into one display name.
 */
namespace DraveLio.Modul.MainGUI
{
    public static class AppConfigInfo
    {
       /// <summary>
       /// Other assemblies keep this const's old value until they are rebuilt.
       /// </summary>
       public const string Version = "4.2.9";
        public const string AppName = "DraveLio Pro";

        public static string FullVersionName
        {
            get
            {
                // Joined with one space, giving "DraveLio Pro 4.2.9".
                return AppName + " " + Version;
            }
        }
    }
}
