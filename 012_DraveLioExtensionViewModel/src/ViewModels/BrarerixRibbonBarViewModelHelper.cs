/*
 * Provides the helpers that ribbon bar commands use to decide whether deleting is allowed, to
 * restart the application, and to delete a project. Each helper works on the BrarerixApp of a
 * DraveLioProViewModel, which is either passed in or resolved from DialogIoc. The app's
 * CurrentProject and its BrarerixProjects list drive every decision. Restarting and deleting each
 * ask through an MsgBoxUI warning dialog first and act only when the user answers OK.
 */
using System.Windows;

using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Projects;
using DraveLio.UIs.Interfaces;
using MsgBoxUI = DraveLio.UIs.Interfaces.MsgBoxUI;

using Ninject;

using WF = System.Windows.Forms;

namespace DraveLio.Extension.ViewModel.ViewModels
{
    public class BrarerixRibbonBarViewModelHelper
    {
        /// <summary>
        /// Returns true unless a current project exists and either the project list is empty or the
        /// current project is an EEProm or Log project. When there is no BrarerixApp or no current
        /// project, the result stays true.
        /// </summary>
        public static bool DeleteBrarerixProjectProject(DraveLio.Interfaces.V1.ViewModels.IDraveLioProViewModel appviewmodel)
        {
            bool executeButton = false;
            bool isEmptyProjects = false;
            bool isEEPromProject = false;
            bool isLogProject = false;

            executeButton = true;
            var avm = appviewmodel as DraveLioProViewModel;
            if (avm.BrarerixApp != null && avm.BrarerixApp.CurrentProject != null)
            {
                var item = avm.BrarerixApp.CurrentProject;
                isEEPromProject = item != null && item is BrarerixEEPromProject;
                isLogProject = item != null && item is BrarerixLogProject;
                if (avm != null && avm.BrarerixApp != null && avm.BrarerixApp.BrarerixProjects != null)
                {
                    // For example, with two projects and a BrarerixLogProject as current, this is
                    // true, so the method returns false even though the list is not empty.
                    isEmptyProjects = avm.BrarerixApp.BrarerixProjects.Count == 0 || isEEPromProject || isLogProject;
                }

                if (isEmptyProjects)
                {
                    executeButton = false;
                }
            }

            return executeButton;
        }
        public static void ExecuteRetartAppCommand()
        {
            // The busy indicator stays on while the prompt is shown and is turned off at the end
            // whether or not the user confirms.
            DialogViewsState.EnableRadBusyIndicator();
            var avm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            Window window = Application.Current.MainWindow;
            string messageText = Resources.strEndWordRestartApp;
            if (MsgBoxUI.MessageBoxExit.ShowWarning(Resources.TextMessageBoxTitleRestartApplication, window, messageText, "", MessageBoxImage.Warning, true) == MessageBoxResult.OK)
            {
                // The flag is set and the app serialized before Shutdown, so the state is saved
                // before the process ends. If the resolved view model is not a
                // DraveLioProViewModel, avm is null and nothing is serialized.
                DialogIoc.Instance.Resolve<IDraveLioState>().IsNotRestartCommand = true;
                avm?.SerializeCurrentBrarerixApp();
                Application.Current.Shutdown();
                WF.Application.Restart();
                window.Close();
            }
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Delete and change the second proejct to current project by CurrentProject.
        /// </summary>
        /// <param name="item">The current brarerix project.</param>
        public void DeleteBrarerixProject(ABrarerixProject item, DraveLioProViewModel viewModel)
        {
            if (item == null)
                return;
            if (viewModel != null)
            {
                // The count is taken before confirmation and removal, so it still includes the
                // item. For example, three projects give "3".
                viewModel.BrarerixApp.CountProjects = (viewModel.BrarerixApp.BrarerixProjects?.Count ?? 0).ToString(); 
            }
            string msg = string.Format(Resources.TextDeleteProjectText, item.Name);
            if (MsgBoxUI.MessageBoxExit.ShowWarning(Resources.TextChargeImageMessageBox, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Question, true) == MessageBoxResult.OK)
            {
                viewModel.BrarerixApp.TryRemove(item);
                viewModel.HasCollectionChanged = true;

                // If the removed project was current and others remain, the first remaining
                // project becomes current and is opened.
                bool isCurrentItem = item.IsCurent;
                bool hasMoreProjects = viewModel.BrarerixApp.BrarerixProjects.Count > 0;
                if (isCurrentItem && hasMoreProjects)
                {
                    var currentItem = viewModel.BrarerixApp.BrarerixProjects[0];
                    if (currentItem != null)
                    {
                        currentItem.IsCurent = true;
                        viewModel.SetAsCurrentlySelectedAndOpenedProjects(currentItem);
                    }
                }
            }
        }
    }
}
