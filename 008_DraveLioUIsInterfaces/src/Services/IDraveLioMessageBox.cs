/*
 * Declares one call that shows a warning box over an owner window; by default it uses a question
 * icon, empty details and no Cancel button.
 */
using System.Windows;

namespace DraveLio.UIs.Interfaces.Services
{
    /// <summary>
    /// interface control a custom MetroMessageBox
    /// </summary>
    public interface IDraveLioMessageBox
    {
        MessageBoxResult ShowWarning(string title, Window owner, string message, string details = "", MessageBoxImage imgBox = MessageBoxImage.Question, bool showCancel = false, MessageBoxOptions options = MessageBoxOptions.None);
    }
}
