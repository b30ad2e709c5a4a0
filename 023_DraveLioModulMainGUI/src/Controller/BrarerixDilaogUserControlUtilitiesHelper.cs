/*
 * Shows an attention balloon, anchored to the control held by the dialog view model, saying a
 * feature is deactivated when the view model reports no device right permissions. The balloon
 * instance and a show counter are static and shared by every caller. The Closed handler clears the
 * instance so the next call builds a fresh balloon, but the counter is never reset.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.UIs.Interfaces.NotificationUI;
using System;
using System.Windows;



namespace DraveLio.Modul.MainGUI.Controller
{
    /// <summary>
    /// DraveLio helper for global static par functionalities
    /// </summary>
    public class BrarerixDilaogUserControlUtilitiesHelper
    {
        #region mixed

        /// <summary>
        /// set max num of item rate for display
        /// </summary>
        private const int MAXCOUNTVISIBILITY = 2;


        private static Balloon _balloon;

        private static int _counterBalloonVisible;




        public static void AddBalloonTolTipMessage()
        {
            // The check comes before the increment, so the balloon can be shown three times in the
            // process's lifetime, at counter values 0, 1 and 2.
            if (_counterBalloonVisible > MAXCOUNTVISIBILITY)
            {
                return;
            }

            var viewModel = DialogUiState.ViewModel;
            var control = viewModel?.AdditionalTagObjectMessageHandler as System.Windows.Controls.Control;

            if (viewModel != null && control != null && viewModel.HasDeviceRightPermissions() == false)
            {
                if (_balloon == null)
                {
                    string strTitle = Resources.TextFeatureDeactivatedTitle;
                    string strMsg = Resources.TextFeatureDeactivatedMessage;

                    _balloon = new Balloon(control, strTitle, strMsg, BalloonType.Attention);

                    _balloon.Closed += balloon_Closed;
                }

                // A balloon that is still open is neither counted nor shown again.
                if (_balloon.IsVisible == false)
                {
                    _counterBalloonVisible++;

                    _balloon.Show();
                }
            }
        }

        /// <summary>
        /// Handles the Closed event of the balloon control.
        /// </summary>
        internal static void balloon_Closed(object sender, EventArgs e)
        {
            if (_balloon != null)
            {
                // The handler is detached before the reference is dropped, so a fresh balloon is
                // built on the next call.
                _balloon.Closed -= balloon_Closed;
            }

            _balloon = null;
        }

        #endregion mixed
    }
}
