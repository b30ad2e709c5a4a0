/*
 * Builds the import toolbar control from its XAML markup, then gives it a freshly created view
 * model.
 */
namespace DraveLio.H42.Modul.Views
{
	using System.Windows.Controls;

	/// <summary>
	/// Logique d'interaction pour ImportToolbarH42View.xaml
	/// </summary>
	public partial class ImportToolbarH42View : UserControl
	{
        public ImportToolbarH42View()
        {
            InitializeComponent();

			// Setting this locally overrides any data context inherited from a parent.
			this.DataContext = new ImportToolbarH42ViewViewModel();
		}
	}
}
