/*
 * Restores the main window's position, size and state plus several panel sizes from the
 * application settings, fits the window onto the virtual screen, and writes the values back on
 * request. The constructor runs Load, then SizeToFit, then MoveIntoView; MoveIntoView computes
 * offsets from the height and width that SizeToFit has already capped. The properties hand the
 * fitted values to callers and accept new ones, and Save persists whatever they hold at call time
 * unless the window is minimized.
 */
namespace DraveLio.Modul.MainGUI
{
    using Dna;
    using DraveLio.Communication;
    using DraveLio.Extension.ViewModel;
    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Model;
    using DraveLio.Modul.MainGUI.UserControlLib;
    using DraveLio.UIs.Interfaces;
    using DraveLio.UIs.Interfaces.Views;
    using Microsoft.Win32;
    using Ninject;

    using static Dna.Fx;
    using static DraveLio.Interfaces.V1.AppDataContext;

    /// <summary>
    /// Loads, fits into the screen and saves the window placement and layout sizes of the user.
    /// </summary>
    public class UserPreferences
    {
        private double _windowHeight;

        private double _windowLeft;

        private System.Windows.WindowState _windowState;

        private double _windowTop;

        private double _windowWidth;

        public UserPreferences()
        {
            Load();
            // Must come before MoveIntoView: if a 1200-high window on a 1080-high screen kept its
            // height, top would be forced to 0 and the window would still run 120 past the bottom
            // edge.
            SizeToFit();
            MoveIntoView();
        }

        public double ArchiveMainUserControlWidth { get; set; }
        public double HeightUserControlAddNewProject { get; set; }
        public double TreeViewMeasurementWidth { get; set; }
        public double TreeViewProjectsWidth { get; set; }
        public double WidthBorderGridDataPresentation { get; set; }
        public double WidthUserControlAddNewProject { get; set; }
        public double WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                _windowHeight = value;
            }
        }
        public double WindowLeft
        {
            get
            {
                return _windowLeft;
            }
            set
            {
                _windowLeft = value;
            }
        }

        public System.Windows.WindowState WindowState
        {
            get
            {
                return _windowState;
            }

            set
            {
                _windowState = value;
            }
        }

        public double WindowTop
        {
            get
            {
                return _windowTop;
            }
            set
            {
                _windowTop = value;
            }
        }

        public double WindowWidth
        {
            get
            {
                return _windowWidth;
            }

            set
            {
                _windowWidth = value;
            }
        }

        public void MoveIntoView()
        {
            // Corrects only when more than half the window lies past the bottom. Example: screen
            // height 1080, window height 600, top 900 gives 900 + 300 = 1200 > 1080, so top
            // becomes 480 and the bottom edge meets the screen edge. A top of 700 gives 1000 and
            // is left as is, even though part of the window is off screen.
            if (_windowTop + (_windowHeight / 2) > System.Windows.SystemParameters.VirtualScreenHeight)
            {
                _windowTop = System.Windows.SystemParameters.VirtualScreenHeight - _windowHeight;
            }

            if (_windowLeft + (_windowWidth / 2) > System.Windows.SystemParameters.VirtualScreenWidth)
            {
                _windowLeft = System.Windows.SystemParameters.VirtualScreenWidth - _windowWidth;
            }

            // Runs after the bottom and right corrections so that a window as large as the screen
            // ends at offset 0 instead of a negative one. Offsets are checked only against zero
            // and the virtual screen's width and height.
            if (_windowTop < 0)
            {
                _windowTop = 0;
            }

            if (_windowLeft < 0)
            {
                _windowLeft = 0;
            }
        }

        public void Save()
        {
            // When minimized, nothing is written, not even the panel sizes, so the previously
            // stored placement stays in the settings.
            if (_windowState != System.Windows.WindowState.Minimized)
            {
                Properties.Settings.Default.WindowTop = _windowTop;
                Properties.Settings.Default.WindowLeft = _windowLeft;
                Properties.Settings.Default.WindowHeight = _windowHeight;
                Properties.Settings.Default.WindowWidth = _windowWidth;
                Properties.Settings.Default.WindowState = _windowState;
                Properties.Settings.Default.TreeViewMeasurementWidth = TreeViewMeasurementWidth;
                Properties.Settings.Default.TreeViewProjectsWidth = TreeViewProjectsWidth;
                Properties.Settings.Default.WidthBorderGridDataPresentation = WidthBorderGridDataPresentation;
                Properties.Settings.Default.ArchiveMainUserControlWidth = ArchiveMainUserControlWidth;
                Properties.Settings.Default.WidthUserControlAddNewProject = WidthUserControlAddNewProject;
                Properties.Settings.Default.HeightUserControlAddNewProject = HeightUserControlAddNewProject;
                // Without this call the assignments above stay in memory and are lost when the
                // application exits.
                Properties.Settings.Default.Save();
            }
        }

        public void SizeToFit()
        {
            // Only caps values larger than the virtual screen; smaller values, including zero or
            // negative ones, pass through unchanged.
            if (_windowHeight > System.Windows.SystemParameters.VirtualScreenHeight)
            {
                _windowHeight = System.Windows.SystemParameters.VirtualScreenHeight;
            }

            if (_windowWidth > System.Windows.SystemParameters.VirtualScreenWidth)
            {
                _windowWidth = System.Windows.SystemParameters.VirtualScreenWidth;
            }
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        private void Load()
        {
            // Copies stored values unchecked; the constructor fits them to the screen only after
            // this returns.
            _windowTop = Properties.Settings.Default.WindowTop;
            _windowLeft = Properties.Settings.Default.WindowLeft;
            _windowHeight = Properties.Settings.Default.WindowHeight;
            _windowWidth = Properties.Settings.Default.WindowWidth;
            _windowState = Properties.Settings.Default.WindowState;
            TreeViewMeasurementWidth = Properties.Settings.Default.TreeViewMeasurementWidth;
            TreeViewProjectsWidth = Properties.Settings.Default.TreeViewProjectsWidth;
            WidthBorderGridDataPresentation = Properties.Settings.Default.WidthBorderGridDataPresentation;
            WidthUserControlAddNewProject = Properties.Settings.Default.WidthUserControlAddNewProject;
            HeightUserControlAddNewProject = Properties.Settings.Default.HeightUserControlAddNewProject;
            ArchiveMainUserControlWidth = Properties.Settings.Default.ArchiveMainUserControlWidth;
        }
    }
}
