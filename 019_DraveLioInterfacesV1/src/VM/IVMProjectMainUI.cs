namespace DraveLio.Interfaces.V1.VM
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.ViewModels;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// The project tree view. It provides commands that add, edit, delete or select projects and
    /// charges.
    /// </summary>
    public interface IVMProjectMainUI : DraveLio.Interfaces.V1.ViewModels.IViewModelBase
    {
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnTreeViewSelectionChanged
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemAddProjectCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemEditProjectCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemDeleteProjectCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemAsCurrentProjectCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemAddChargeCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemEditChargeCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MenuItemDeleteChargeCmd
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedChargeImageToolTip
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedChargeToolTipEdit
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedChargeToolTipDelete
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedProjectCurrentToolTip
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedProjectDeleteToolTip
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedProjectEditToolTip
        {
            get;
        }
        
        DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand OnLoadedProjectIconToolTip
        {
            get;
        }

        /// <summary>
        /// languageId selects the interface language used after the restart.
        /// </summary>
        void RestartCurrentApplication(string languageId);
        
        System.Threading.Tasks.Task TreeViewMeasurmentSelectedHelperMethodAsync(DraveLio.Interfaces.V1.ViewModels.IDraveLioProViewModel iAppviewModel, DraveLio.Interfaces.V1.Model.IBrarerixCharge acharge);
    }
}
