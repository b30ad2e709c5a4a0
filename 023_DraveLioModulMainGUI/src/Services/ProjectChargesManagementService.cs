/*
 * Implements IProjectChargesManagementService. Charge operations are forwarded to
 * MeasurementsCommands, while adding or editing a project opens a modal
 * WindowCreateNewBrarerixProjectView built on the main view model. The two dialogs share
 * ViewModel.TempNewProject as the project under work. IsProjectInEditableMode is false while
 * adding and true while editing, and both flows reset it to false at the end. Adding saves only
 * after OK, whereas editing saves after OK and restores the name and user settings from a clone
 * after Cancel.
 */
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using System;

namespace DraveLio.Modul.MainGUI.Services
{
    public class ProjectChargesManagementService : IProjectChargesManagementService
    {
        /// <summary>
        /// The service is resolved on every access, not cached.
        /// </summary>
        private IDraveLioSettingsService AppDataDisplayService => DialogIoc.Instance.Resolve<IDraveLioSettingsService>();

        /// <summary>
        /// Null when the main view model is not an DraveLioProViewModel; the methods below
        /// dereference it without checking.
        /// </summary>
        private DraveLioProViewModel ViewModel => AppDataContext.MainViewModel as DraveLioProViewModel;

        public void AddANewChargeToAProject()
        {
            MeasurementsCommands.AddANewChargeToAProject();
        }

        public void AddNewProject()
        {
            AppDataDisplayService.IsProjectInEditableMode = false;
            // The project is created with the current time. Its name is replaced by its GUID a few
            // lines below.
            ViewModel.TempNewProject =
                ViewModel.BrarerixApp.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "");
            // A failure during setup is only logged. The dialog still opens with the project in
            // whatever state it had reached.
            try
            {
                ViewModel.TempNewProject.IsOnDisplayProjectMetaData = false;
                ViewModel.TempNewProject.IsCreatedByDraveLio = true;
                ViewModel.BrarerixApp.CreateAProjectGuid(ViewModel.TempNewProject);
                // A new project's name starts out as its GUID string.
                ViewModel.TempNewProject.Name = ViewModel.TempNewProject.GUID;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ProjectCommandUtilities.AddNewBrarerixProject()", ex);
            }

            var windowUserControlNewProject = new WindowCreateNewBrarerixProjectView(ViewModel);
            windowUserControlNewProject.Instruction = Resources.TextResourceProjectNewText;
            windowUserControlNewProject.ProjectAction = Resources.TextAddProjectMetadata;
            // Both dialog paths set CountProjects to the number of projects before ShowDialog.
            ViewModel.BrarerixApp.CountProjects = ViewModel.BrarerixApp.BrarerixProjects.Count.ToString();
            var result = windowUserControlNewProject.ShowDialog();
            // ShowDialog returns a bool?, and only true counts as confirmation. Both false and
            // null take the else branch.
            if (result == true)
            {
                windowUserControlNewProject.Visibility =
                    System.Windows.Visibility.Hidden;

                // The order is: insert into the view model, flag the collection change, sync
                // ChargesCount, select the project, persist its config and metadata, and finally
                // show a notification with the formatted name.
                ViewModel.InsertNewProject(ViewModel.TempNewProject);
                ViewModel.HasCollectionChanged = true;
                 ViewModel.TempNewProject.ChargesCount = ViewModel.TempNewProject.Charges.Count;
                ViewModel?.BrarerixApp?.SetProjectAsSelected(ViewModel.TempNewProject);

                DialogIoc.Instance.Resolve<IProjectMetaRepository>().SaveProjectConfigAndMetaData(ViewModel.TempNewProject, ViewModel.BrarerixApp.BrarerixAppConfigData);
                var tesxt = string.Format(Resources.TextNewProjectCreatedMessage, ViewModel.TempNewProject.Name);
                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("projectadded", tesxt,
                    Resources.TextNewProjectCreatedTitle, 2000, null);
            }
            else
            {
                windowUserControlNewProject.Visibility =
                    System.Windows.Visibility.Hidden;
            }

            // This cleanup runs after both outcomes. It clears FillStatus, stores the dialog size,
            // closes the window, drops TempNewProject and resets the edit mode.
            ViewModel.TempNewProject.ProjectUserSettings.FillStatus = "";
            UserPreferencesUtilities.SaveAddNewProjectUserControlSize(windowUserControlNewProject);
            windowUserControlNewProject.Close();
            ViewModel.TempNewProject = null;
            AppDataDisplayService.IsProjectInEditableMode = false;
        }

        public void DeleteExistingMeasurment(IBrarerixCharge charge)
        {
            // The as-cast yields null for any charge that is not an ABrarerixCharge, and that null
            // is passed on unchanged.
            MeasurementsCommands.DeleteExistingMeasurment(charge as ABrarerixCharge);
        }

        public void EditExistingMeasurment(IBrarerixCharge charge)
        {
            MeasurementsCommands.EditExistingMeasurment(charge as ABrarerixCharge);
        }

        public void EditSelectedProject(IBrarerixProject projectItem)
        {
            // A project that is not an ABrarerixProject becomes null here, which makes
            // EditSelectedProjectFcn return without doing anything.
            EditSelectedProjectFcn(projectItem as ABrarerixProject);
        }

        private void EditSelectedProjectFcn(ABrarerixProject projectItem)
        {
            if (projectItem == null)
            {
                return;
            }

            // The clone is taken before the dialog opens so that a cancel can restore the project.
            // Only Name and ProjectUserSettings are taken back from it.
            var clonedBrarerixProjectBackup = projectItem.Clone() as ABrarerixProject;
            var caption = Resources.TextEditProjectMetadataHeader + "\"" + projectItem.Name + "\"";
            AppDataDisplayService.IsProjectInEditableMode = true;
            // Unlike adding, TempNewProject points at the existing object rather than a new one.
            // This is why a cancel has to copy values back from the clone.
            ViewModel.TempNewProject = projectItem;
            var windowUserControlNewProject = new WindowCreateNewBrarerixProjectView(ViewModel);
            windowUserControlNewProject.Instruction = caption;
            windowUserControlNewProject.ProjectAction = Resources.TextEditProjectMetadataHeader;
            ViewModel.BrarerixApp.CountProjects = ViewModel.BrarerixApp.BrarerixProjects.Count.ToString();
            windowUserControlNewProject.Title = AppConfigInfo.FullVersionName;
            // The stored dialog size is applied before showing. The size is saved again after the
            // dialog has finished.
            UserPreferencesUtilities.SetAddNewProjectUserControlSize(windowUserControlNewProject);
            ViewModel.BrarerixApp.CountProjects = ViewModel.BrarerixApp.BrarerixProjects.Count.ToString();
            var result = windowUserControlNewProject.ShowDialog();
            // A null result matches neither branch, so nothing is saved or restored and Close is
            // not called here.
            if (result == true)
            {
                DialogIoc.Instance.Resolve<IProjectMetaRepository>().SaveProjectConfigAndMetaData(projectItem, ViewModel.BrarerixApp.BrarerixAppConfigData);
                projectItem.ProjectUserSettings.FillStatus = "";
                windowUserControlNewProject.Close();
            }
            else if (result == false)
            {
                if (projectItem != null)
                {
                    projectItem.Name = clonedBrarerixProjectBackup.Name;
                    // The clone's settings object itself is assigned back, and its FillStatus is
                    // then cleared.
                    projectItem.ProjectUserSettings = clonedBrarerixProjectBackup.ProjectUserSettings;
                    projectItem.ProjectUserSettings.FillStatus = "";
                    ViewModel.HasCollectionChanged = true;
                    // When the edited project is the current one, it is passed to
                    // SetAsCurrentlySelectedAndOpenedProjects again after the restore.
                    if (projectItem.IsCurent)
                    {
                        DialogUiState.ViewModel.SetAsCurrentlySelectedAndOpenedProjects(projectItem);
                    }
                }

                windowUserControlNewProject.Close();
            }

            UserPreferencesUtilities.SaveAddNewProjectUserControlSize(windowUserControlNewProject);
            // ChargesCount is recomputed from Charges whatever the dialog result was.
            projectItem.ChargesCount = projectItem.Charges.Count;

            AppDataDisplayService.IsProjectInEditableMode = false;
        }
    }
}
