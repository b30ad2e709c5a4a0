namespace DraveLio.Modul.MainGUI
{
    public static class AppConstants
    {
        /// <summary>
        /// Id of the tray notice that a program update is available.
        /// </summary>
        public const string DRAVELIO_PRO_UPDATE = "dravelio_pro_update";
    }
}
