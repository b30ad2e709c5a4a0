/*
 * Handles a drop event. Only a text drop whose content is exactly "EXTERNAL_WINDOWS" opens an
 * external chart diagram window, fed with clones of the current app, project and selected charge;
 * every other drop is ignored.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using System;
using System.Windows;

namespace DraveLio.Modul.MainGUI.utils

{
    public class AppUtils
    {
        public static void OnExecuteDropAction(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                DraveLioProViewModel vm = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

                string dropText = (string)e.Data.GetData(DataFormats.StringFormat);
                if (dropText.Equals("EXTERNAL_WINDOWS"))
                {
                    IShowExternalChartDiagramService service = DialogIoc.Instance.Resolve<IShowExternalChartDiagramService>();
                    // The ?. calls pass null for a missing app, project or charge, and the as
                    // casts give null when a clone is not of the expected type.
                    service.DisplayExternalWindowDiagram(vm.BrarerixApp?.Clone(), vm?.CurrentProject?.Clone() as ABrarerixProject, vm?.SelectedCharge?.Clone() as ABrarerixCharge);
                }
            }
        }
    }
}
