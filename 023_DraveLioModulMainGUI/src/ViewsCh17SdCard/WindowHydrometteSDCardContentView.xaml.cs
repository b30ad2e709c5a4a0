using System.IO;
using System.Windows;
using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard
{
    /// <summary>
    /// Shows the content of the CH17's SD card as read into the temp folder "App".
    /// </summary>
    public partial class WindowHydrometteSDCardContentView : Window
    {
        public WindowHydrometteSDCardContentView()
        {
            InitializeComponent();
            var root = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.TempDirectory, "App");
            if (Directory.Exists(root))
            {
                var drive = new DriveCh17(root);
                foreach (var directory in Directory.GetDirectories(root))
                {
                    drive.Children.Add(ReadDirectory(directory));
                }
                treeViewSdCard.Items.Add(drive);
            }
        }

        private static DirectoryCh17 ReadDirectory(string path)
        {
            var directory = new DirectoryCh17(path);
            foreach (var subDirectory in Directory.GetDirectories(path))
            {
                directory.Children.Add(ReadDirectory(subDirectory));
            }
            foreach (var file in Directory.GetFiles(path))
            {
                directory.Children.Add(new FileCh17(file));
            }
            return directory;
        }
    }
}
