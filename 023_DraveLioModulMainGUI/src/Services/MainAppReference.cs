/*
 * Supplies the application name and version values from the application settings and writes
 * imported images to disk. An image save goes through a hidden helper form.
 * OnExecuteSaveImportedImageItem packs the file name and bytes into the form's Tag and shows it.
 * The form's Load handler checks write permission and starts SaveImageAsync, which runs SaveImage
 * on a pool thread to pick a format from the extension and write the file. Errors at each stage
 * are logged, not thrown.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Modul.MainGUI.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DraveLio.Modul.MainGUI.Services
{
    public class MainAppReference : IMainAppReference
    {
        public string DraveLioAppName => Properties.Settings.Default.DraveLioAppName;

        public int DraveLioVersion
        {
            get
            {
                // Dots are removed before parsing, so a setting of "1.2.3" gives 123; if the rest
                // is not an integer, TryParse leaves result at 0, which is returned.
                int.TryParse(Properties.Settings.Default.InternalVersionNoDraveLioStr.Replace(".", ""), out int result);
                return result;
            }
        }

        public string DraveLioVersionStr => Properties.Settings.Default.InternalVersionNoDraveLioStr;

        public string DraveLioAppNameWithCurrentVersion => Properties.Settings.Default.DraveLioCurrentVersionNumber;

        /// <summary>
        /// Every helper form created for an image save is added here.
        /// </summary>
        private List<Form> listwinForms = new List<Form>();

        public void OnExecuteSaveImportedImageItem(KeyValuePair<string, List<byte>> itemImage)
        {
            try
            {
                // Show raises Load, which starts the save; the form only carries the ImgParam in
                // its Tag.
                Form win = new Form();
                win.Load += new EventHandler(_form_Load);
                listwinForms.Add(win);
                win.Width = 2;
                win.Height = 2;
                string fname = itemImage.Key;
                byte[] edata = itemImage.Value.ToArray();
                var param = new ImgParam
                {
                    ByteArray = edata,
                    FileName = fname
                };
                win.Tag = param;

                win.Visible = false;
                win.Width = 0;
                win.Height = 0;
                win.Enabled = false;
                win.Visible = false;
                win.WindowState = FormWindowState.Minimized;
                win.Show();

                // Load returns at its first await, so closing the form after this short wait does
                // not stop the save task, which holds its own file name and bytes.
                System.Threading.Thread.Sleep(20);
                win.Close();
                win.Dispose();
                win = null;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("ToolBarFooter.SaveTheImportedImages()", ex, "");
            }
        }

        private async void _form_Load(object sender, EventArgs e)
        {
            // Tag was set to an ImgParam before Show, so p holds the name and bytes of this form's
            // image.
            var p = (sender as Form).Tag as ImgParam;
            try
            {
                FileIOPermission f = new FileIOPermission(FileIOPermissionAccess.Write, p.FileName);
                // Demand throws when write access to the file is not granted; the catch logs it
                // and nothing is saved.
                f.Demand();
                await SaveImageAsync(p.FileName, p.ByteArray);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("ToolBarFooter._form_Load()", ex, "");
            }
        }

        public static Task SaveImageAsync(string fileName, byte[] data)
        {
            // StartNew runs the save on a thread-pool thread, so the GDI+ work and file writing
            // stay off the calling thread.
            return Task.Factory.StartNew(() =>
            {
                SaveImage(fileName, data);
            });
        }

        public static void SaveImage(string fileName, byte[] data)
        {
            // A null or empty name returns without writing or logging.
            if (String.IsNullOrEmpty(fileName))
            {
                return;
            }
            try
            {
                System.Drawing.Image cloneImage = null;
                string extension = Path.GetExtension(fileName);
                ImageFormat format = ImageFormat.Png;
                // Only .jpg and .bmp, in any letter case, change the format; every other
                // extension, such as .jpeg or .gif, is written as PNG data under the given name.
                if (extension.ToLower() == ".jpg")
                    format = ImageFormat.Jpeg;
                else if (extension.ToLower() == ".bmp")
                    format = ImageFormat.Bmp;

                using (MemoryStream ms = new MemoryStream(data))
                {
                    // Invalid image bytes make the Bitmap constructor throw, which ends in the log
                    // entry below.
                    using (var temp = new Bitmap(ms))
                    {
                        // to counter GDI+ Error
                        System.Threading.Thread.Sleep(50);
                        // The clone is taken while the stream is open and the temporary bitmap is
                        // then disposed, so only the clone is saved and disposed by the next
                        // using.
                        cloneImage = temp.Clone() as System.Drawing.Image;
                    }
                    using (System.Drawing.Image image = cloneImage)
                    {

                        string clone_filename = fileName;

                        image.Save(clone_filename, format);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("SaveImage-end(202XE)", ex, "");
            }
        }

    }
}
