/*
 * Hosts the main tab control and, once loaded, registers it with DialogViewsState.CH17Views, where
 * ChargeProperties and DataViewDisplayModeHandlerMethods reach it as TabControlMainUI.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Measurements
{
    public partial class TabControlBrarerix : UserControl
    {

        private TabControlBrarerixViewModel ViewModel;

        public TabControlBrarerix()
        {
            this.InitializeComponent();
            this.ViewModel = new TabControlBrarerixViewModel();
            this.DataContext = this.ViewModel;
            this.Loaded += (sender, args) =>
            {
                // The registration waits for Loaded, so this control does not set TabControlMainUI
                // before then.
                DialogViewsState.CH17Views.SetTabControlMainUI(tabControlBrarerix);
            };
        }

        public TabControl TabControl => this.tabControlBrarerix;
    }
}
