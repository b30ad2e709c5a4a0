/*
 * Shows and hides a WPF progress ring inside a Grid found by name under a given element. The Add
 * methods look the Grid up and skip it when it already has a child. Otherwise they build a
 * WindowsProgressRing, add it and make the Grid visible. Remove hides the Grid and clears all of
 * its children, so a later Add can place a ring again. When AppDataContext reports a background
 * calling thread, AddCustomizedProgressRing and RemoveCustomizedProgressRing hand their work to
 * AppDataContext.BeginInvoke rather than touching the Grid directly.
 */
using DraveLio.Interfaces.V1;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.UIProgressRing;

namespace DraveLio.Core.UserControls.Library.Utilities
{
    public class DraveLioUserControlUtilities
    {


        /// <summary>
        /// Add a customized the Progress Ring in a custom made component.
        /// </summary>
        /// <param name="gridControl">The control that will encapsulates the Progress Ring.</param>
        /// <param name="nameUserControl">The Unique Name of The Control that will encapsulates the Progress Ring.</param>
        public static void AddCustomizedProgressRing(FrameworkElement gridControl, string nameUserControl)
        {

            if (AppDataContext.IsCallingThreadInBackGround() == true)
            {
                AppDataContext.BeginInvoke(
                    new Action(() =>
                    {
                        AddCustomizeProgressRingHelper(gridControl, nameUserControl);
                    }));

            }
            else
            {
                AddCustomizeProgressRingHelper(gridControl, nameUserControl);
            }


        }
        /// <summary>
        /// Add a customized the Progress Ring in a custom made component.
        /// </summary>
        /// <param name="gridControl">The control that will encapsulates the Progress Ring.</param>
        /// <param name="nameUserControl">The Unique Name of The Control that will encapsulates the Progress Ring.</param>
        public static void AddCustomizedProgressRing(FrameworkElement gridControl, string nameUserControl, int width, int height)
        {
            // A null gridControl returns before the thread check, so nothing is handed to
            // BeginInvoke.
            if (gridControl == null)
            {
                return;
            }

            try
            {
                if (AppDataContext.IsCallingThreadInBackGround() == true)
                {
                    AppDataContext.BeginInvoke(
                        new Action(() =>
                        {
                            AddCustomizedProgressRingSimple(gridControl, nameUserControl, width, height);
                        }));

                }
                else // We are ok.
                {
                    AddCustomizedProgressRingSimple(gridControl, nameUserControl, width, height);
                }



            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("progress_ring(2020-01-27(CAC40)", ex, "");
            }

        }

        /// <summary>
        /// Does no thread check, so the caller must already be on the thread that owns gridControl,
        /// as WPF elements require; the sized AddCustomizedProgressRing overload calls it after
        /// that check.
        /// </summary>
        public static void AddCustomizedProgressRingSimple(FrameworkElement gridControl, string nameUserControl, int width,
            int height)
        {
            Grid gridUserControl = gridControl.FindName(nameUserControl) as Grid;
            if (gridUserControl != null)
            {
                // Any existing child counts as a ring already present, so repeated calls never
                // stack rings: two Add calls with the same name leave one ring.
                if (gridUserControl.Children.Count >= 1)
                {
                    return;
                }
            }
            // Also reached with a null Grid when the name is not found; the ring is then built but
            // attached nowhere.
            AddCustomProgressRingHookMethod(width, height, gridUserControl);
        }

        public static void RemoveCustomizedProgressRing(FrameworkElement usercontrol, string nameUserControl)
        {

            try
            {
                if (AppDataContext.IsCallingThreadInBackGround() == true)
                {
                    AppDataContext.BeginInvoke(
                        new Action(() =>
                        {
                            DraveLioUserControlUtilities.RemoveCustomizedProgressRing2(usercontrol, nameUserControl);
                        }));

                }
                else // We are ok.
                {
                    DraveLioUserControlUtilities.RemoveCustomizedProgressRing2(usercontrol, nameUserControl);
                }
            }
            catch (Exception ex)
            {

                BrarerixLogger.LogBook.LogEntry("remove_progressbar(3005QA)", ex, "");

            }
        }


        /// <summary>
        /// Same work as RemoveCustomizedProgressRing without the thread check; emptying the Grid
        /// lets the Count test in the Add methods pass on the next Add.
        /// </summary>
        public static void RemoveCustomizedProgressRing2(FrameworkElement usercontrol, string nameUserControl)
        {

            if (usercontrol == null)
            {
                return;
            }

            Grid gridUserControl = usercontrol.FindName(nameUserControl) as Grid;
            if (gridUserControl != null)
            {
                if (gridUserControl.Children != null)
                {
                    // Clear removes every child of the named Grid, not only a ring added here.
                    gridUserControl.Visibility = Visibility.Hidden;
                    gridUserControl.Children.Clear();
                }
            }


        }


        private static void AddCustomizeProgressRingHelper(FrameworkElement gridControl, string nameUserControl)
        {
            Grid gridUserControl = gridControl.FindName(nameUserControl) as Grid;
            if (gridUserControl != null)
            {
                if (gridUserControl.Children.Count >= 1)
                {
                    return;
                }
            }
            // Fixed size used when the caller passes none.
            int width = 5;
            int height = 5;
            AddCustomProgressRingHookMethod(width, height, gridUserControl);
        }

        private static void AddCustomProgressRingHookMethod(int width, int height, Grid gridUserControl)
        {
            var progressring = new WindowsProgressRing();

            progressring.Margin = new Thickness(1, 1, 1, 1);
            progressring.Speed = new Duration(new TimeSpan(0, 0, 2));
            progressring.Foreground = Brushes.Blue;
            // This second Margin replaces the one set above, so (15, 1, 15, -10) applies; the
            // negative bottom lets the ring reach 10 units below its slot.
            progressring.Margin = new Thickness(15, 1, 15, -10);
            progressring.Width = width;
            progressring.Height = height;
            progressring.Items = 4;
            progressring.VerticalAlignment = VerticalAlignment.Top;
            progressring.HorizontalAlignment = HorizontalAlignment.Left;

            progressring.VerticalContentAlignment = VerticalAlignment.Top;
            progressring.HorizontalContentAlignment = HorizontalAlignment.Stretch;

            if (gridUserControl != null)
            {
                gridUserControl.Children.Add(progressring);
                gridUserControl.VerticalAlignment = VerticalAlignment.Stretch;
                gridUserControl.HorizontalAlignment = HorizontalAlignment.Stretch;
                // Makes the Grid visible again after RemoveCustomizedProgressRing2 hid it.
                gridUserControl.Visibility = Visibility.Visible;
            }
        }


    }
}
