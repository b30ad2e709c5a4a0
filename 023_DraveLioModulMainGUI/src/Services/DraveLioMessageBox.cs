/*
 * Implements IDraveLioMessageBox by forwarding to MessageBoxExit with the main window as owner.
 */
using System.Windows;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;

namespace DraveLio.Modul.MainGUI.Services
{
   public class DraveLioMessageBox : IDraveLioMessageBox
   {
      public MessageBoxResult ShowWarning(string title, Window owner, string message, string details = "", MessageBoxImage imgBox = MessageBoxImage.Question,
         bool showCancel = false, MessageBoxOptions options = MessageBoxOptions.None)
      {
         // Only title, message and details reach the box, which shows the asterisk image without a
         // cancel button whatever owner, image, showCancel and options are passed.
         return ShowDialog(title, message, details);
      }

      private static MessageBoxResult ShowDialog(string title, string message, string details)
      {
         return MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, message, details, MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
      }
   }
}
