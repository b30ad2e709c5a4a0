/*
 * Builds a WPF settings panel around a tab control with three measurement tabs:
 * tabItemHolzMaterials, tabItemContructionMaterials and tabItemLuftFeuchte. On load, it reads the
 * selected charge from AppDataContext.MainViewModel. If the sensor channel on the chosen side is
 * SensorMoistureWood or SensorMoistureBuilding, it removes the first two tabs, and otherwise it
 * puts them back. Each tab selection runs ChangeTabItemStyles, which loads the matching material
 * list into the current project, refreshes the project's sensor list, writes
 * "Selected"/"NoSelected" tags on header borders, images and text blocks, and stores the selected
 * tab's name in the DataContext view model. A text handler also colours the project name border
 * green or red depending on whether the text is ASCII.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model;
using DraveLio.Model.Extensions;
using DraveLio.Model.Sensors;
using DraveLio.UIs.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    public partial class MainTabCtrlMeasurementSettings : UserControl
    {
        // Register the IsTabItemChanged property.
        public static readonly DependencyProperty IsTabItemChangedProperty =
            DependencyProperty.Register(nameof(IsTabItemChanged), 
                typeof(bool), typeof(MainTabCtrlMeasurementSettings));

        // Register the MeasurementType property.
        public static readonly DependencyProperty MeasurementTypeProperty =
            DependencyProperty.Register(nameof(MeasurementType), typeof(EMeasurementCategory),
            typeof(MainTabCtrlMeasurementSettings));

        public MainTabCtrlMeasurementSettings()
        {
            // Creates the named XAML elements. Every handler and helper below touches them, so
            // this must run before any of them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so it reads false until ChangeTabItemStyles sets it to
        /// true. Nothing in this class sets it back to false.
        /// </summary>
        public bool IsTabItemChanged
        {
            get => (bool)this.GetValue(IsTabItemChangedProperty);
            set => this.SetValue(IsTabItemChangedProperty, value);
        }

        public EMeasurementCategory MeasurementType
        {
            get => (EMeasurementCategory)this.GetValue(MeasurementTypeProperty);
            set => this.SetValue(MeasurementTypeProperty, value);
        }

        /// <summary>
        /// Decides whether the two material tabs belong in the tab control for a given charge. The
        /// active side (left or right) picks which of the charge's two sensor channels is tested. A
        /// null charge leaves the tabs exactly as they are.
        /// </summary>
        public void UpdateTabItemToBeRemoved(ABrarerixCharge? selecteCharge)
        {
            if (selecteCharge == null)
                return;

            // Read after the null check on the charge, so a null selecteCharge returns early
            // whatever the type of the MainViewModel.
            ESensorLeftOrRightSelect sensorSelected =
                    (AppDataContext.MainViewModel as DraveLioProViewModel)!.SensorLeftOrRightSelected;

            // Flag if it's an instance of wood or building moistures
            bool IsMoistureSelected = false;

            // Left tests SensorFirstMessKanal and Right tests SensorSecondMessKanal. Any other
            // enum value leaves the flag false, so the material tabs get shown.
            if (sensorSelected == ESensorLeftOrRightSelect.Left)
            {
                // GetType() equality is an exact type match, so a type derived from
                // SensorMoistureWood or SensorMoistureBuilding is not treated as moisture. A null
                // channel throws here.
                IsMoistureSelected = ((selecteCharge.SensorFirstMessKanal.GetType() == typeof(SensorMoistureWood) ||
                    selecteCharge.SensorFirstMessKanal.GetType() == typeof(SensorMoistureBuilding)));
            }
            else if (sensorSelected == ESensorLeftOrRightSelect.Right)
            {
                IsMoistureSelected = ((selecteCharge.SensorSecondMessKanal.GetType() == typeof(SensorMoistureWood) || 
                    selecteCharge.SensorSecondMessKanal.GetType() == typeof(SensorMoistureBuilding)));
            }

            if (IsMoistureSelected == true)
            {
                // Visibility is set along with removal so that the item's own state also matches
                // when it is shown again in the else branch.
                tabItemHolzMaterials.Visibility = System.Windows.Visibility.Collapsed;
                tabItemContructionMaterials.Visibility = System.Windows.Visibility.Collapsed;

                // Removing the items from Items, not just collapsing them, stops the TabControl
                // from selecting a hidden tab. A later non-moisture charge adds them back in front.
                tabcontrolMeasurments.Items.Remove(tabItemHolzMaterials);

                tabcontrolMeasurments.Items.Remove(tabItemContructionMaterials);
            }
            else
            {
                // Visibility is reset first because these items may have been collapsed by an
                // earlier moisture charge.
                tabItemHolzMaterials.Visibility = System.Windows.Visibility.Visible;
                tabItemContructionMaterials.Visibility = System.Windows.Visibility.Visible;

                // Contains stops an item from being inserted twice. Example: after removal Items
                // is [LuftFeuchte]. Inserting Holz at 0 gives [Holz, LuftFeuchte], and inserting
                // Construction at 1 gives [Holz, Construction, LuftFeuchte], which restores the
                // original order.
                if (!tabcontrolMeasurments.Items.Contains(tabItemHolzMaterials))
                    tabcontrolMeasurments.Items.Insert(0, tabItemHolzMaterials);

                if (!tabcontrolMeasurments.Items.Contains(tabItemContructionMaterials))
                    tabcontrolMeasurments.Items.Insert(1, tabItemContructionMaterials);
            }
        }

        /// <summary>
        /// Runs all three tab helpers with the same selected item. Each helper compares the tab's
        /// Name with its own tab name and does nothing on a mismatch, so at most one of them
        /// changes state.
        /// </summary>
        private void ChangeTabItemStyles()
        {
            // Raised on every handled selection change, including one that leaves SelectedItem
            // null.
            IsTabItemChanged = true;

            // A null here, with nothing selected, passes safely through all three helpers because
            // each one checks for null first.
            TabItem selectedTabItem = tabcontrolMeasurments.SelectedItem as TabItem;

            // Perform tabItems selection style updates
            HandleTabItem1SelectionMode(selectedTabItem);

            HandleTabItem2SelectionMode(selectedTabItem);

            HandleTabItem3SelectionMode(selectedTabItem);

            // Set the project selection mode to the appviewmodel
            DraveLioProViewModel viewModel = DataContext as DraveLioProViewModel;

            // Here the view model comes from DataContext, whereas UpdateTabItemToBeRemoved reads
            // AppDataContext.MainViewModel. The two must refer to the same instance for the stored
            // tab name and the tab filtering to agree.
            if (null != viewModel && null != selectedTabItem)
            {
                viewModel.SelectedTabControlMeasurement = selectedTabItem.Name;
            }
        }

        /// <summary>
        /// Helper method to update tab Item1 - Wood Materials 
        /// </summary>
        private void HandleTabItem1SelectionMode(TabItem? tabitem)
        {
            if (null != tabitem)
            {
                if (tabitem.Name.Equals("tabItemHolzMaterials"))
                {
                    // Only the wood tab keeps its material list in its own Tag. GetWoodMaterials
                    // is then called a second time for the project.
                    tabitem.Tag = BrarerixHolzListe.GetWoodMaterials(); // gets the chosen material list in this case its Wood Materials 

                    // Update the current projects material list with the chosen tab item's material list
                    DraveLioProViewModel viewModel = DataContext as DraveLioProViewModel;
                    // Throws if the DataContext is not a DraveLioProViewModel.
                    if (null != viewModel!.BrarerixApp.CurrentProject)
                        viewModel.BrarerixApp.CurrentProject.MaterialListe = BrarerixHolzListe.GetWoodMaterials();

                    // Sensorlist refreshed
                    viewModel.BrarerixApp!.ListofSensors.Clear();

                    // In this branch the styling also requires a SelectedCharge on the current
                    // project, so with no charge the tags keep their previous values even though
                    // the material list has already changed.
                    if (null != viewModel.BrarerixApp.CurrentProject &&
                           null != viewModel.BrarerixApp.CurrentProject.SelectedCharge)
                    {
                        // The name match already implies this tab is SelectedItem. IsSelected is
                        // checked again before any tags are written.
                        if (tabitem.IsSelected)
                        {
                            txtblockWood.Tag = "Selected";
                            txtblockBauMat.Tag = "NoSelected";
                            txtblockLuftFeuchte.Tag = "NoSelected";

                            // The header must be a Border. If it is not, bordertab1 is null and
                            // the FindName call on the next line throws a NullReferenceException
                            // despite the later null check. FindName looks the image up by its
                            // XAML name.
                            Border bordertab1 = tabItemHolzMaterials.Header as Border;
                            System.Windows.Controls.Image? imgwood =
                                bordertab1!.FindName("imgWood") as System.Windows.Controls.Image;


                            Border bordertab2 = tabItemContructionMaterials.Header as Border;
                            System.Windows.Controls.Image? imgBauMat =
                                bordertab2!.FindName("imgBauMat") as System.Windows.Controls.Image;


                            Border bordertab3 = tabItemLuftFeuchte.Header as Border;
                            System.Windows.Controls.Image? imgLuftFeuchteTemp =
                                bordertab3!.FindName("imgLuftFeuchteTemp") as System.Windows.Controls.Image;

                            // Tags are written only when the two material headers and their images
                            // were found.
                            if (null != bordertab1 && null != bordertab2 && 
                                    null != imgwood && null != imgBauMat)
                            {
                                // Only the strings "Selected" and "NoSelected" are written to
                                // these tags. The wood header and image are marked, and the other
                                // two tabs are cleared.
                                bordertab1.Tag = "Selected";
                                imgwood.Tag = "Selected";
                                bordertab2.Tag = "NoSelected";
                                imgBauMat.Tag = "NoSelected";
                                bordertab3.Tag = "NoSelected";
                                imgLuftFeuchteTemp.Tag = "NoSelected";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to update tab Item2 - Construction Materials
        /// </summary>
        private void HandleTabItem2SelectionMode(TabItem? ti)
        {
            if (null != ti)
            {
                if (ti.Name.Equals("tabItemContructionMaterials"))
                {
                    // Update the current projects material list with the chosen tab item's material list
                    DraveLioProViewModel viewModel = DataContext as DraveLioProViewModel;
                    // viewModel is used without a null check, so a DataContext of another type
                    // throws here.
                    if (null != viewModel.BrarerixApp.CurrentProject)
                        viewModel.BrarerixApp.CurrentProject.MaterialListe = BrarerixHolzListe.GetConstructionMaterials();

                    // Sensor list refreshed
                    viewModel.BrarerixApp!.ListofSensors.Clear();
                    // Assigns a copy of ListofSensorsConstruction, so a later Clear() on
                    // ListofSensors, as in the wood branch, leaves the construction list whole.
                    viewModel.BrarerixApp.ListofSensors = new ObservableCollection<ASensor>(viewModel.BrarerixApp.ListofSensorsConstruction);

                    // Unlike the wood branch, these tags are updated without needing a
                    // SelectedCharge.
                    if (ti.IsSelected)
                    {
                        txtblockBauMat.Tag = "Selected";
                        txtblockWood.Tag = "NoSelected";
                        txtblockLuftFeuchte.Tag = "NoSelected";

                        Border bordertab1 = tabItemHolzMaterials.Header as Border;
                        System.Windows.Controls.Image? imgwood =
                            bordertab1!.FindName("imgWood") as System.Windows.Controls.Image;


                        Border bordertab2 = tabItemContructionMaterials.Header as Border;
                        System.Windows.Controls.Image? imgBauMat =
                            bordertab2!.FindName("imgBauMat") as System.Windows.Controls.Image;


                        Border bordertab3 = tabItemLuftFeuchte.Header as Border;
                        System.Windows.Controls.Image? imgLuftFeuchteTemp =
                            bordertab3!.FindName("imgLuftFeuchteTemp") as System.Windows.Controls.Image;

                        if (null != bordertab1 && null != bordertab2 &&
                                null != imgwood && null != imgBauMat)
                        {
                            // Marks the construction header and image, and clears the air-moisture
                            // and wood ones.
                            bordertab2.Tag = "Selected";
                            imgBauMat.Tag = "Selected";
                            bordertab3.Tag = "NoSelected";
                            imgLuftFeuchteTemp.Tag = "NoSelected";
                            bordertab1.Tag = "NoSelected";
                            imgwood.Tag = "NoSelected";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to update tab Item3 - Air Moisture and Temperature
        /// </summary>
        private void HandleTabItem3SelectionMode(TabItem? ti) 
        {
            if (null != ti)
            {
                if (ti.Name.Equals("tabItemLuftFeuchte"))
                {
                    // Update the current projects material list with the chosen tab item's material list
                    DraveLioProViewModel viewModel = DataContext as DraveLioProViewModel;
                    // ListofSensors is not touched in this branch, so the sensor list left by the
                    // previously selected tab stays in place.
                    if (null != viewModel.BrarerixApp.CurrentProject)
                        viewModel.BrarerixApp.CurrentProject.MaterialListe = BrarerixHolzListe.GetLuftTemperatureFeuchteElems();

                    // Text block tags are written in every case. Header and image tags depend on
                    // the lookups below succeeding.
                    if (ti.IsSelected)
                    {
                        txtblockLuftFeuchte.Tag = "Selected";
                        txtblockBauMat.Tag = "NoSelected";
                        txtblockWood.Tag = "NoSelected";

                        Border bordertab1 = tabItemHolzMaterials.Header as Border;
                        System.Windows.Controls.Image? imgwood =
                            bordertab1!.FindName("imgWood") as System.Windows.Controls.Image;


                        Border bordertab2 = tabItemContructionMaterials.Header as Border;
                        System.Windows.Controls.Image? imgBauMat =
                            bordertab2!.FindName("imgBauMat") as System.Windows.Controls.Image;


                        Border bordertab3 = tabItemLuftFeuchte.Header as Border;
                        System.Windows.Controls.Image? imgLuftFeuchteTemp =
                            bordertab3!.FindName("imgLuftFeuchteTemp") as System.Windows.Controls.Image;

                        if (null != bordertab1 && null != bordertab2 &&
                                null != imgwood && null != imgBauMat)
                        {
                            // Marks the air-moisture header and image, and clears the construction
                            // and wood ones.
                            bordertab3.Tag = "Selected";
                            imgLuftFeuchteTemp.Tag = "Selected";
                            bordertab2.Tag = "NoSelected";
                            imgBauMat.Tag = "NoSelected";
                            bordertab1.Tag = "NoSelected";
                            imgwood.Tag = "NoSelected";

                        }

                    }
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Event to show Material menu tooltip
        /// </summary>
        private void messHolzListe_Loaded(object sender, RoutedEventArgs e )
        {
            // Shows an informational balloon tooltip with the material-selection header and
            // description from resources. WPF can raise Loaded again when the element re-enters
            // the visual tree, and each time shows the tooltip again.
            DraveLio.Extension.Utilities.UtilitiesHelper.ShowBalloonToolTipMessage(this, DraveLio.Core.Resources.Resources.TextMaterialAuswahlTooltipHeader,
                            DraveLio.Core.Resources.Resources.TextMaterialAuswahlTooltipDescription, DraveLio.Interfaces.V1.Enums.EErrorSeverity.Info);
        }

        /// <summary>
        /// Event to update the visible tab items for the selected charge
        /// on initial loading
        /// </summary>
        private void tabcontrolMeasurments_Loaded(object sender, RoutedEventArgs e)
        {
            // The null-conditional access turns a missing or differently typed MainViewModel, or a
            // non-ABrarerixCharge selection, into null, which UpdateTabItemToBeRemoved ignores.
            ABrarerixCharge? selectedCharge = (AppDataContext.MainViewModel as DraveLioProViewModel)?.SelectedCharge as ABrarerixCharge;

            // This runs only on Loaded, so the tabs match the charge selected when the control was
            // loaded.
            UpdateTabItemToBeRemoved(selectedCharge);
        }

        /// <summary>
        /// Handler when Tab Control changed to Change tab item to do validate 
        /// </summary>
        private void tabcontrolMeasurments_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors nested inside the tabs, such as lists or
            // combo boxes. Checking that Source is a TabControl keeps those events from rerunning
            // the tab logic.
            if (e.Source is System.Windows.Controls.TabControl)
                ChangeTabItemStyles();

            // Marking every bubbled selection event as handled stops it from reaching this
            // control's ancestors, even when it came from a nested selector.
            e.Handled = true;
        }

        /// <summary>
        /// TextProjectName_TextChanged event handler, marks the project name green for ASCII content, red otherwise
        /// </summary>        
        private void TextProjectName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Re-evaluated on every keystroke. For example, "Lager1" turns both borders green,
            // while a name containing "ä" turns them red.
            if (CommonUtils.IsAsciiStringContent(textProjectName.Text) == true)
            {
                // The text box and its surrounding borderChargeName border always get the same
                // brush, so they show one combined state.
                textProjectName.BorderBrush = System.Windows.Media.Brushes.Green;
                borderChargeName.BorderBrush = System.Windows.Media.Brushes.Green;
            }
            else
            {
                textProjectName.BorderBrush = System.Windows.Media.Brushes.Red;
                borderChargeName.BorderBrush = System.Windows.Media.Brushes.Red;
            }
        }

        #endregion
    }
}
