using System.Windows.Controls;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    /// <summary>
    /// Images and documents of a project (its OtherData files), shown as thumbnails.
    /// </summary>
    public partial class ProjectMetaDataImagesListUI : UserControl
    {
        public ProjectMetaDataImagesListUI(ABrarerixProject project)
        {
            InitializeComponent();
            listBoxProjectImages.ItemsSource = project?.ProjectUserSettings?.OtherData?.ListBrarerixDateien;
        }
    }
}
