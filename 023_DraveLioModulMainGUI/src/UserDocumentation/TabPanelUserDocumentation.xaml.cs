/*
 * Shows a user manual PDF from a download location, either through the system shell or in an
 * embedded WebBrowser. The control passes its WebBrowser as the command parameter. The command
 * reads the static AppDataContext.UserDocumentationDisplayTag to choose between the application
 * manual and the device manual, and builds the PDF address from the current language. It then
 * follows the view model's open mode: external mode opens the address through the shell, and
 * inline mode navigates the embedded browser. Any other tag or mode leaves the display unchanged.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace DraveLio.Modul.MainGUI.UserDocumentation
{
    public partial class TabPanelUserDocumentation : UserControl
    {
        /// <summary>
        /// Supplied by the caller through the constructor; the control creates no view model of its
        /// own.
        /// </summary>
        internal TabPanelUserDocumentationViewModel ViewModel;

        public TabPanelUserDocumentation(TabPanelUserDocumentationViewModel viewModel)
        {
            this.InitializeComponent();
            this.ViewModel = viewModel;
        }
        
        public void ExecuteActionOpenDraveLioUserDoc()
        {
            // Passes the embedded browser so that inline mode has a target; external mode ignores
            // it.
            this.ViewModel.OpenDraveLioUserDoc.Execute(this.webBrowserDocumentation);
        }
    }

    public class TabPanelUserDocumentationViewModel : BindableBase
    {
        public TabPanelUserDocumentationViewModel(DraveLioProViewModel viewModel)
        {
           this._viewModel = viewModel;
           // The can-execute delegate returns true, so the command is available at any time.
           this.OpenDraveLioUserDoc = new BrarerixDelegateCommand(DoCommandOpenDraveLioUserDocumentation, CanExecuteOpenDraveLioUserDocumentation);
        }

        public ICommand OpenDraveLioUserDoc
        {
            get { return _mOpenDraveLioUserDoc; }
            set { _mOpenDraveLioUserDoc = value; }
        }

        /// <summary>
        /// Returns the opened address on success, and null when starting the process threw (the
        /// failure is logged).
        /// </summary>
        public static string OpenDraveLioDocOnWebBrowser(string pdfuserDoc)
        {
            string strBrowserUsed = null;

            Process browserProcess = new Process();

            try
            {
                // With shell execution on, the address is opened by whatever handler the system
                // has registered for it, instead of being started as an executable path.
                browserProcess.StartInfo.UseShellExecute = true;

                browserProcess.StartInfo.FileName = pdfuserDoc;

                browserProcess.Start();

                strBrowserUsed = browserProcess.StartInfo.FileName;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("OpenBrowser(1)", ex, "");
            }

            return strBrowserUsed;
        }

        private static void OpenBrarerixDocumentationInEmbeddedBrowser(WebBrowser webBrowserUi, string pdfuserDoc)
        {
            try
            {
                if (webBrowserUi != null)
                {
                    // A malformed address makes the Uri constructor throw; the exception is caught
                    // and logged, and the browser is not navigated.
                    Uri uri_Example = new Uri(pdfuserDoc);
                    webBrowserUi.Navigate(uri_Example);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("doc(1)", ex, "");
            }
        }

        private bool CanExecuteOpenDraveLioUserDocumentation(object obj)
        {
            return true;
        }
        private void DoCommandOpenDraveLioUserDocumentation(object parameter)
        {
            // Null when the parameter is not a WebBrowser; external mode still works in that case,
            // but inline mode then does nothing.
            WebBrowser webBrowserUi = parameter as WebBrowser;
            if (AppDataContext.UserDocumentationDisplayTag == EUserDocType.DRAVELIO_DOCUMENT)
            {
                string draveLioDoc = this.GetDraveLioDocument();
                if (this._viewModel.DraveLioOpenMode == EDraveLioOpenMode.EXTERNAL_BROWSER)
                {
                    TabPanelUserDocumentationViewModel.OpenDraveLioDocOnWebBrowser(draveLioDoc);
                    return;
                }

                // Any open mode other than these two falls through without showing anything.
                if (this._viewModel.DraveLioOpenMode == EDraveLioOpenMode.INLINE_APPLICATION && webBrowserUi != null)
                {
                    TabPanelUserDocumentationViewModel.OpenBrarerixDocumentationInEmbeddedBrowser(webBrowserUi, draveLioDoc);
                }
            }
            else if(AppDataContext.UserDocumentationDisplayTag == EUserDocType.HYDROMETTE_CH17)
            {
                string hydromette = this.GetBrarerixPelnonoDeviceDocument();
                if (_viewModel.DraveLioOpenMode == EDraveLioOpenMode.EXTERNAL_BROWSER)
                {
                    TabPanelUserDocumentationViewModel.OpenDraveLioDocOnWebBrowser(hydromette);
                    return;
                }

                if (_viewModel.DraveLioOpenMode == EDraveLioOpenMode.INLINE_APPLICATION && webBrowserUi != null)
                {
                    TabPanelUserDocumentationViewModel.OpenBrarerixDocumentationInEmbeddedBrowser(webBrowserUi, hydromette);
                }
            }

        }

        /// <summary>
        /// Picks the manual by language ID: "de" gets the German file, and every other ID, "fr"
        /// included, gets the English file. Example: "de" gives _baseUrl + "DraveLio Pro-DE.pdf".
        /// </summary>
        private string GetDraveLioDocument()
        {
            string pdfuserDoc = "DraveLio Pro-EN.pdf";
            IBrarerixLanguage currentAppLanguage = this._viewModel.CurrentAppLanguage;
            string languageId = currentAppLanguage.LanguageID;
            // string.Equals is an ordinal, case-sensitive comparison, so an ID such as "DE" falls
            // through to the English file.
            if (languageId.Equals("de"))
            {
                pdfuserDoc = "DraveLio Pro-DE.pdf";
            }
            else
            {
                if (languageId.Equals("fr"))
                {
                    pdfuserDoc = "DraveLio Pro-EN.pdf";
                }
            }

            pdfuserDoc = _baseUrl + pdfuserDoc;
            return pdfuserDoc;
        }

        /// <summary>
        /// Maps "de", "en" and "fr" to their own files, and any other ID keeps the English default
        /// set first. Example: "fr" gives _baseUrl followed by the FR file name.
        /// </summary>
        private string GetBrarerixPelnonoDeviceDocument()
        {
            string pdfuserDoc = "Hydromette_CH17_v1_EN.pdf";
            IBrarerixLanguage currentAppLanguage = this._viewModel.CurrentAppLanguage;
            string languageId = currentAppLanguage.LanguageID;
            if (languageId.Equals("de"))
            {
                pdfuserDoc = "Hydromette_CH17_v1_DE.pdf";
            }
            else if (languageId.Equals("en"))
            {
                pdfuserDoc = "Hydromette_CH17_v1_EN.pdf";
            }
            else if (languageId.Equals("fr"))
            {
                pdfuserDoc = "Hydromette_CH17_v1_FR.pdf";
            }

            // The file name is appended directly, with no separator added here.
            pdfuserDoc = _baseUrl + pdfuserDoc;
            return pdfuserDoc;
        }

        private ICommand _mOpenDraveLioUserDoc;
        private readonly DraveLioProViewModel _viewModel;
        /// <summary>
        /// Shared prefix for both manuals; the file names are appended to it without a separator,
        /// so it has to end with a slash.
        /// </summary>
        private readonly string _baseUrl = "http://downloads.vendor.example/pdf/";
    }
}
