/*
 * Code-behind for the about window. The constructor makes the main window its owner. On Loaded it
 * sets the title to the app name plus the offline or online variant and shows the solution GUID. A
 * hyperlink click starts a process for the link's absolute URI.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using DraveLio.Interfaces.V1;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
  /// <summary>
  ///   Interaction logic for BrarerixAboutDialog.xaml
  /// </summary>
  public partial class BrarerixAboutDialog: Window
  {
    #region  Konstruktor

    public BrarerixAboutDialog()
    {
      InitializeComponent();
      // Init runs only after the window has loaded. Any exception inside it is swallowed, so the
      // window keeps its default title and GUID text.
      Loaded += (sender, args) => Init();
      this.Owner = DialogViewsState.MainWindow;
    }

    #endregion

    #region Methoden

    #region Event-Handler

    private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      if (e.Uri != null && !string.IsNullOrEmpty(e.Uri.OriginalString))
      {
        Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
        // Marking the event handled stops further navigation processing, and it is set only when a
        // URI was actually launched.
        e.Handled = true;
      }
    }

    #endregion

    private void Init()
    {
      try
      {
        if (!AppDataContext.IsNetworkDeployed)
          Title =  AppDataContext.DRAVELIO_APP_NAME + " " + Core.Resources.Resources.TextDialogVersionTypOffline;
        else
          Title = AppDataContext.DRAVELIO_APP_NAME + " " + Core.Resources.Resources.TextDialogVersionTypOnline;
        textBoxAppGuid.Text = AppDataContext.MainViewModel.BrarerixSolutionGUID.ToString();
      }
      catch (System.Exception )
      {

      }
     
    }

    #endregion
  } 
}
