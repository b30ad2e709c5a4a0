/*
 * Code-behind for a control that lets the user attach a picture file to the project set as its
 * DataContext. The button handler picks a start folder from the project's last stored item
 * location, then shows a WinForms open-file dialog. It briefly opens the chosen file, and only if
 * that succeeds does it add the file to the project's other-data collection. Failures are written
 * to the log and are not shown to the user. A size handler keeps a width hint in the list box's
 * Tag.
 */
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.Properties;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// Interaktionslogik für OtherDataUserControl.xaml
    /// </summary>
    public partial class OtherDataUserControl : UserControl
    {
        public OtherDataUserControl()
        {
            InitializeComponent();
            // The same 16x16 bitmap is set directly on the button image and also stored as a
            // resource under the key "imgBtnPicture", so XAML can reference it.
            this.imgBtnPicture.Source = BrarerixWPFUtilities.ToBitmapSource(Properties.Resources.picture_16x16);
            this.Resources["imgBtnPicture"] = BrarerixWPFUtilities.ToBitmapSource(Properties.Resources.picture_16x16);
        }
        public static OtherDataUserControl CreateInstance()
        {
            return new OtherDataUserControl();
        }
        /// <summary>
        /// Wraps the selected path in a Datei and offers it to the project's other data; if the
        /// project or any settings level is null, nothing is added.
        /// </summary>
        private static void AddImageToProject(ABrarerixProject project, System.Windows.Forms.OpenFileDialog openFileDialog1)
        {
            Datei datei = new Datei(openFileDialog1.FileName)
            {
                FileFullName = openFileDialog1.FileName
            };
            project?.ProjectUserSettings?.OtherData?.TryAddDoc(datei);
        }
        private void Border_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Fires for the Border but measures the list box, storing 80% of its width in Tag
            // (e.g. 500 px gives 400.0).
            double value = listboxPictureProject.ActualWidth;
            listboxPictureProject.Tag = (0.80 * (double)value);
        }
        private void btnPictureProject_Click(object sender, RoutedEventArgs e)
        {
            // Fallback start path used when the project has no stored last location.
            var directory = @"C:\";
            ABrarerixProject project = this.DataContext as ABrarerixProject;
            if (project?.ProjectUserSettings != null)
            {
                // A stored last location replaces the default only when it is not null, empty or
                // whitespace.
                if (project?.ProjectUserSettings.OtherData != null && !string.IsNullOrEmpty(project.ProjectUserSettings.OtherData.LocationLastItem) && !string.IsNullOrWhiteSpace(project.ProjectUserSettings.OtherData.LocationLastItem))
                { directory = project.ProjectUserSettings.OtherData.LocationLastItem; }
            }
            try
            {
                // Reduces the path to its containing folder; for the root default "C:\" the result
                // is null, and invalid paths are only logged.
                directory = System.IO.Path.GetDirectoryName(directory);
            }
            catch (Exception ex) { BrarerixLogger.LogBook.LogEntry("picture_box(3005QA)", ex); }

            // FilterIndex 2 preselects the "*.*" entry, so every file type is listed at first.
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog
            {
                InitialDirectory = directory,
                Filter = @"all files (*.jpg)|*.jpg|All files (*.*)|*.*",
                FilterIndex = 2,
                RestoreDirectory = true
            };

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Opening the stream checks the file can be read; a failure throws, is logged,
                    // and the image is not added.
                    using (Stream myStream = openFileDialog1.OpenFile())
                    {
                        if (myStream != null)
                        {
                            AddImageToProject(project, openFileDialog1);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("datei(1)", ex);
                }
            }
        }
    }
}
