/*
 * Builds the right-click menu for the bar chart from the view model's current state, and turns
 * menu clicks back into view model changes. Each read of MainContextMenu clears the menu and
 * refills it in a fixed order: the report snapshot item, then the legend position, bin count,
 * histogram series and series visibility submenus. Submenu contents come from the selected
 * charge's measurement series, and each MenuItem's Tag carries the value its click handler casts
 * back. Handlers update the check marks among sibling items, write the new setting to the charge
 * or view model, and then set ActionHistogramChanged to say what changed.
 */
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DraveLio.Core.Resources;

namespace DraveLio.BarCharts.Utilities.barchartviews
{
    /// <summary>
    /// Contains a TelerikBarchartContext Menu 
    /// </summary>
    public class BarChartContextMenusContainer
    {
        /// <summary>
        /// Source of the selected charge, current project and legend position, and the receiver of
        /// ActionHistogramChanged after each handled click.
        /// </summary>
        private TelerikBarChartViewViewModel MainViewModel;

        /// <summary>
        /// Submenu items are fields reused across rebuilds, so click handlers can walk their
        /// sibling items; each builder clears their Items before refilling them.
        /// </summary>
        MenuItem contextMenuLegendPosition = new MenuItem();
        private ContextMenu mainContextMenu = new ContextMenu();
        private MenuItem menuItemBinBreite = new MenuItem();
        private MenuItem menuItemEnableDisableData = new MenuItem();
        private MenuItem menuItemSensorHistogram = new MenuItem();



        public BarChartContextMenusContainer(TelerikBarChartViewViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
        }

        /// <summary>
        /// The getter has a side effect: every read rebuilds all items from the current state, so
        /// the shown menu reflects the latest charge and settings, and handlers are attached to the
        /// newly created items.
        /// </summary>
        public ContextMenu MainContextMenu 
        {
            get
            {
                InitializeContextMenus();
                return mainContextMenu;
            }
            // A menu assigned here is still cleared and refilled by the next read.
            set => mainContextMenu = value; 
        }


        #region ANTI AGG Contextmenu

        /// <summary>
        /// Each of the six positions gets a MenuItem tagged with its ELegendPostion and checked
        /// when it equals the view model's LegendPosition, followed by a separator;
        /// MenuItemLegend_Click relies on those tags.
        /// </summary>
        private void AddLegendsPostionContextMenus()
        {
            // Clearing first prevents duplicate entries, since this MenuItem instance survives
            // between rebuilds.
            contextMenuLegendPosition.Items.Clear();
            contextMenuLegendPosition.Header = Resources.TextHeaderLegendPositionHeader;
            mainContextMenu.Items.Add(contextMenuLegendPosition);

            MenuItem miTopLeft = new MenuItem();
            miTopLeft.Header = Resources.TextHeaderLegendPositionTopLeft;
            miTopLeft.Tag = ELegendPostion.TOP_LEFT;
            miTopLeft.IsChecked = MainViewModel.LegendPosition == ELegendPostion.TOP_LEFT ? true : false;
            miTopLeft.Click += MenuItemLegend_Click;
            contextMenuLegendPosition.Items.Add(miTopLeft);

            Separator separatorItem;
            separatorItem = new Separator();
            contextMenuLegendPosition.Items.Add(separatorItem);


            MenuItem miTopCenter = new MenuItem();
            miTopCenter.Header = Resources.TextHeaderLegendPositionTopCenter;
            miTopCenter.Tag = ELegendPostion.TOP_CENTER;
            miTopCenter.IsChecked = MainViewModel.LegendPosition == ELegendPostion.TOP_CENTER ? true : false;
            miTopCenter.Click += MenuItemLegend_Click;
            contextMenuLegendPosition.Items.Add(miTopCenter);

            separatorItem = new Separator();
            contextMenuLegendPosition.Items.Add(separatorItem);


            MenuItem miTopRight = new MenuItem();
            miTopRight.Header = Resources.TextHeaderLegendPositionTopRight;
            miTopRight.Tag = ELegendPostion.TOP_RIGHT;
            miTopRight.IsChecked = MainViewModel.LegendPosition == ELegendPostion.TOP_RIGHT ? true : false;
            miTopRight.Click += MenuItemLegend_Click;
            contextMenuLegendPosition.Items.Add(miTopRight);

            separatorItem = new Separator();
            contextMenuLegendPosition.Items.Add(separatorItem);

            MenuItem miBottomLeft = new MenuItem();
            miBottomLeft.Header = Resources.TextHeaderLegendPositionBottomLeft;
            miBottomLeft.Tag = ELegendPostion.BOTTOM_LEFT;
            miBottomLeft.IsChecked = MainViewModel.LegendPosition == ELegendPostion.BOTTOM_LEFT ? true : false;
            miBottomLeft.Click += MenuItemLegend_Click;
            contextMenuLegendPosition.Items.Add(miBottomLeft);

            separatorItem = new Separator();
            contextMenuLegendPosition.Items.Add(separatorItem);


            MenuItem miBottomCenter = new MenuItem();
            miBottomCenter.Header = Resources.TextHeaderLegendPositionBottomCenter;
            miBottomCenter.Tag = ELegendPostion.BOTTOM_CENTER;
            miBottomCenter.IsChecked = MainViewModel.LegendPosition == ELegendPostion.BOTTOM_CENTER ? true : false;
            miBottomCenter.Click += MenuItemLegend_Click;
            contextMenuLegendPosition.Items.Add(miBottomCenter);

            separatorItem = new Separator();
            contextMenuLegendPosition.Items.Add(separatorItem);

            MenuItem miBottomRight = new MenuItem();
            miBottomRight.Header = Resources.TextHeaderLegendPositionBottomRight;
            miBottomRight.Tag = ELegendPostion.BOTTOM_RIGHT;
            miBottomRight.IsChecked = MainViewModel.LegendPosition == ELegendPostion.BOTTOM_RIGHT ? true : false;
            miBottomRight.Click += MenuItemLegend_Click;
            contextMenuLegendPosition.Items.Add(miBottomRight);

            separatorItem = new Separator();
            contextMenuLegendPosition.Items.Add(separatorItem);

            // Separates the legend submenu from the entries that follow in the main menu.
            separatorItem = new Separator();
            mainContextMenu.Items.Add(separatorItem);

        }

        /// <summary>
        /// Adds the snapshot-to-report entry; the report service is resolved on every rebuild, so
        /// visibility follows its current IsReportFunctionsAvailabe value.
        /// </summary>
        private void AddReportImageContextMenuItem()
        {
            MenuItem miAddTemplateImage = new MenuItem();
            // The pack URI loads the icon from the Resources folder of the DraveLio.Core.Resources
            // assembly.
            miAddTemplateImage.Icon = new Image { Source = new BitmapImage(new Uri(@"pack://application:,,,/DraveLio.Core.Resources;component/Resources/letter-r-24.png")) };
            miAddTemplateImage.FontWeight = FontWeights.Medium;  
            mainContextMenu.Items.Add(miAddTemplateImage);          
            miAddTemplateImage.Header = Resources.TextAddSnapToReportTemplate;
            miAddTemplateImage.Click += MenuReportImage_Click;
            IDraveLioReportService reportService = DialogIoc.Instance.Resolve<IDraveLioReportService>();
            // Hidden rather than Collapsed keeps the entry's space in the menu when report
            // functions are unavailable.
            miAddTemplateImage.Visibility = reportService.IsReportFunctionsAvailabe ? Visibility.Visible : Visibility.Hidden;

            Separator separatorItem;
            separatorItem = new Separator();
            mainContextMenu.Items.Add(separatorItem);          
        }

        /// <summary>
        /// Lists bin counts from 3 through 25 (the loop stops before 26, giving 23 entries),
        /// checking the one equal to the charge's NumberOfBins; a value outside that range leaves
        /// none checked.
        /// </summary>
        private void DoExecuteDoExecuteLegendsBinFestlegen(ABrarerixCharge selectedCharge)
        {
            // With no selected charge, this returns before the submenu is added to the main menu.
            if (selectedCharge == null)
                return;

            menuItemBinBreite.Items.Clear();
            menuItemBinBreite.Header = Resources.TextSelectNumberOfBins;
            mainContextMenu.Items.Add(menuItemBinBreite);
      
            for (int i = 3; i < 26; i++)
            {
                MenuItem item = new MenuItem();
                Separator separatorItem;
                separatorItem = new Separator();
                separatorItem.Background = Brushes.LightGray;
                if (selectedCharge.NumberOfBins == i)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
                item.Click += MenuItem_Click;

                item.Header = i;
                // The Tag is a boxed int, which MenuItem_Click unboxes with (int); header and tag
                // hold the same number.
                item.Tag = i;
                menuItemBinBreite.Items.Add(item);
                menuItemBinBreite.Items.Add(separatorItem);
            }
        }

        /// <summary>
        /// SelectedCharge is read once and passed to all builders, so every submenu describes the
        /// same charge.
        /// </summary>
        private void InitializeContextMenus()
        {
            ABrarerixCharge chargeContainer = MainViewModel.ViewModel.SelectedCharge;

            // Removes everything from the previous read before the builders append their items in
            // order.
            mainContextMenu.Items.Clear();

            AddReportImageContextMenuItem();
            AddLegendsPostionContextMenus();
            DoExecuteDoExecuteLegendsBinFestlegen(chargeContainer);
            InitializeDoExecuteHistogramm(chargeContainer);
            InitializeDoEnableDisableHistogramm(chargeContainer);


        }



        /// <summary>
        /// Offers visibility toggles only for series that are neither the selected histogram series
        /// nor special materials; the submenu is added after the loop, so it is missing when the
        /// charge or its series list is null.
        /// </summary>
        private void InitializeDoEnableDisableHistogramm(ABrarerixCharge selectedCharge)
        {
            menuItemEnableDisableData.Items.Clear();
            menuItemEnableDisableData.Header = Resources.TextHeaderEnableDisableMeasurementData;

            if (selectedCharge?.ChargeFileCsvData?.ListeMessReihen == null)
                return;

            foreach (ABrarerixMessReihe messreihe in selectedCharge.ChargeFileCsvData.ListeMessReihen)
            {
                if (messreihe.IsSelectedHistogram)
                    continue;

                // Series whose sensor material is a special material id never get a menu entry.
                if (messreihe.Sensor.Material.IsSpecialMaterialId())
                    continue;

                MenuItem item = new MenuItem();
                item.Header = messreihe.GetFriendlySeriesNameByGivenSensor();
                item.Click += MenuItemEnableDisableData_Click;
                item.Tag = messreihe;
                // The check mark mirrors the series' IsHistogramVisible flag.
                if (messreihe.IsHistogramVisible)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }

                Separator separatorItem;
                separatorItem = new Separator();
                separatorItem.Background = Brushes.LightGray;

                menuItemEnableDisableData.Items.Add(item);
                menuItemEnableDisableData.Items.Add(separatorItem);
            }

            mainContextMenu.Items.Add(menuItemEnableDisableData);
        }

        /// <summary>
        /// Lists every non-special-material series, checking the one flagged IsSelectedHistogram;
        /// like the visibility submenu, it is added to the main menu only when the series list
        /// exists.
        /// </summary>
        private void InitializeDoExecuteHistogramm(ABrarerixCharge selectedCharge)
        {
            menuItemSensorHistogram.Items.Clear();
            menuItemSensorHistogram.Header = Resources.TextHistogrammDataHeader;

            var messReihen = selectedCharge?.ChargeFileCsvData?.ListeMessReihen;
            if (messReihen == null)
                return;

            foreach (ABrarerixMessReihe messreihe in messReihen)
            {
                if (messreihe.Sensor.Material.IsSpecialMaterialId())
                    continue;

                MenuItem item = new MenuItem();
                item.Header = messreihe.GetFriendlySeriesNameByGivenSensor();
                item.Click += MenuItemHistogram_Click;
                item.Tag = messreihe;
                if (messreihe.IsSelectedHistogram)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
                Separator separator = new Separator();
                separator.Background = Brushes.LightGray;

                menuItemSensorHistogram.Items.Add(item);
                menuItemSensorHistogram.Items.Add(separator);
            }

            mainContextMenu.Items.Add(menuItemSensorHistogram);
        }

        /// <summary>
        /// Acts like a radio group: the clicked count is checked, all other bin items are
        /// unchecked, and the count is written to the selected charge and to every charge in the
        /// current project. Example: clicking 7 checks the item tagged 7, sets NumberOfBins to 7 on
        /// all those charges, unchecks the rest, then reports CHANGE_BIN_WIDTH.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null)
                return;

            ABrarerixCharge currentChargeContainer = MainViewModel.ViewModel.SelectedCharge;

            int selectedNumberOfBins = (int)item.Tag;
            item.IsChecked = true;

            foreach (var itemSender in menuItemBinBreite.Items)
            {
                // Separators between entries are skipped by this pattern match; every remaining
                // item must carry an int Tag.
                if (!(itemSender is MenuItem menuItem))
                    continue;

                int tagNumberOfBins = (int)menuItem.Tag;
                if (tagNumberOfBins == selectedNumberOfBins)
                {
                    menuItem.IsChecked = true;
                    currentChargeContainer.NumberOfBins = tagNumberOfBins;
                    foreach (ABrarerixCharge chargeContainer in MainViewModel.ViewModel.CurrentProject.Charges)
                    {
                        chargeContainer.NumberOfBins = tagNumberOfBins;
                    }
                    continue;
                }
                else
                {
                    menuItem.IsChecked = false;
                }
            }

            MainViewModel.ActionHistogramChanged = EActionHistogram.CHANGE_BIN_WIDTH;
        }


        /// <summary>
        /// Toggles whether the clicked series is drawn. Items are matched by MaterialIdJsonName,
        /// not by reference. Every MenuItem Tag in this submenu must be an ABrarerixMessReihe.
        /// </summary>
        private void MenuItemEnableDisableData_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null)
                return;

            // The clicked item's Tag is the series object whose IsHistogramVisible flag gets
            // toggled.
            ABrarerixMessReihe currentMessReihe = (ABrarerixMessReihe)item.Tag;
            ABrarerixCharge currentChargeContainer = MainViewModel.ViewModel.SelectedCharge;

            foreach (var itemSender in menuItemEnableDisableData.Items)
            {
                if (!(itemSender is MenuItem menuItem))
                    continue;

                ABrarerixMessReihe listeMessReihe = (ABrarerixMessReihe)menuItem.Tag;
                if (currentMessReihe.MaterialIdJsonName.Equals(listeMessReihe.MaterialIdJsonName))
                {
                    // Both the check mark and the series flag are inverted, keeping the menu in
                    // step with IsHistogramVisible.
                    menuItem.IsChecked = !menuItem.IsChecked; ;
                    currentMessReihe.IsHistogramVisible = !currentMessReihe.IsHistogramVisible;
                }
            }

            MainViewModel.ActionHistogramChanged = EActionHistogram.PLOT_HISTOGRAM;
        }

        /// <summary>
        /// Selects one series as the histogram source: the item whose MaterialIdJsonName equals the
        /// clicked one is checked and passed to SetMeasurementDataAsSelected, all others are
        /// unchecked, then PLOT_HISTOGRAM is reported.
        /// </summary>
        private void MenuItemHistogram_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null)
                return;

            ABrarerixMessReihe currentMessReihe = (ABrarerixMessReihe)item.Tag;
            ABrarerixCharge charge = MainViewModel.ViewModel.SelectedCharge;

            foreach (var itemSender in menuItemSensorHistogram.Items)
            {
                if (!(itemSender is MenuItem menuItem))
                    continue;

                ABrarerixMessReihe listeMessReihe = (ABrarerixMessReihe)menuItem.Tag;
                if (currentMessReihe.MaterialIdJsonName.Equals(listeMessReihe.MaterialIdJsonName))
                {
                    menuItem.IsChecked = true; ;
                    charge.SetMeasurementDataAsSelected(currentMessReihe);
                }
                else
                    menuItem.IsChecked = false;
            }

            MainViewModel.ActionHistogramChanged = EActionHistogram.PLOT_HISTOGRAM;
        }

        /// <summary>
        /// Radio-style choice of legend position: the item whose ELegendPostion tag matches the
        /// clicked one is checked and written to LegendPosition, the rest are unchecked, and
        /// CHANGE_LEGEND_POSITION is reported.
        /// </summary>
        private void MenuItemLegend_Click(object sender, RoutedEventArgs e)
        {
            MenuItem itemLegendPostion = sender as MenuItem;
            if (itemLegendPostion == null)
                return;

            ELegendPostion newLegendPostion = (ELegendPostion)itemLegendPostion.Tag;

            foreach (var itemSender in contextMenuLegendPosition.Items)
            {
                // Skips the separators placed after each position.
                if (!(itemSender is MenuItem menuItem))
                    continue;

                ELegendPostion currentLegendPostionInMenu = (ELegendPostion)menuItem.Tag;
                if (currentLegendPostionInMenu == newLegendPostion)
                {
                    menuItem.IsChecked = true;
                    MainViewModel.LegendPosition = currentLegendPostionInMenu;
                }
                else
                    menuItem.IsChecked = false;
            }

            MainViewModel.ActionHistogramChanged = EActionHistogram.CHANGE_LEGEND_POSITION;
        }

        /// <summary>
        /// Resolves IAppReportService when clicked and asks it to remove the default snapshot
        /// report images.
        /// </summary>
        private void MenuRemoveDefaultReportImage_Click(object sender, RoutedEventArgs e)
        {
           IAppReportService appReportService = DialogIoc.Instance.Resolve<IAppReportService>();
           appReportService.RemoveDefaultSnapShotReportImages();
        }

        /// <summary>
        /// Resolves IAppReportService at click time and asks it to add a snapshot to the report,
        /// passing null and two true flags.
        /// </summary>
        private void MenuReportImage_Click(object sender, RoutedEventArgs e)
        {
           IAppReportService appReportService = DialogIoc.Instance.Resolve<IAppReportService>();
            appReportService.AddSnapShotToReport(null, true, true);
        }

        #endregion
    }

}
