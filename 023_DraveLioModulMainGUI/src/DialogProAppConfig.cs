namespace DraveLio.Modul.MainGUI {
    /// <summary>
    /// Zentrale Konfiguration für die Dialog Pro Hauptanwendung.
    /// Enthält Version und Anwendungsnamen.
    /// </summary>
    public static class DialogProAppConfig {
        /// <summary>
        /// Versionsnummer der Dialog Pro Anwendung.
        /// </summary>
        public const string Version = "4.2.0";
        
        /// <summary>
        /// Name der Anwendung "DraveLio Pro".
        /// </summary>
        public const string AppName = "DraveLio Pro";
        
        /// <summary>
        /// Gibt den vollständigen Anwendungsnamen mit Version zurück.
        /// </summary>
        /// <returns>Name und Version der Anwendung</returns>
        public static string FullVersionName => $"{AppName} {Version}";
    }
}
