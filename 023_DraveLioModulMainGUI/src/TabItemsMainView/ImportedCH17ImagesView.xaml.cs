using System.IO;
using System.Linq;
using System.Windows.Controls;
using DraveLio.Model.App;

namespace DraveLio.Core.UserControls.Library.ImportedCH17Images
{
    /// <summary>
    /// The images imported from the CH17 into the workspace (the JPG files of APP\IMAGES in the
    /// application's database folder).
    /// </summary>
    public partial class ImportedCH17ImagesView : UserControl
    {
        public ImportedCH17ImagesView(BrarerixCH17Application brarerixApp)
        {
            InitializeComponent();
            var imagesDirectory = Path.Combine(brarerixApp?.BrarerixAppConfigData?.AppsDbDirectory ?? "", "APP", "IMAGES");
            if (brarerixApp != null && Directory.Exists(imagesDirectory))
            {
                listImages.ItemsSource = Directory.GetFiles(imagesDirectory, "*.JPG").OrderBy(file => file).ToList();
            }
        }
    }
}
