namespace DraveLio.Modul.MainGUI.SplashScreenBrarerix
{
    /// <summary>
    /// The window shown while the program starts; its data context is MessageListener.Instance.
    /// </summary>
    public partial class SplashScreen
    {
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
