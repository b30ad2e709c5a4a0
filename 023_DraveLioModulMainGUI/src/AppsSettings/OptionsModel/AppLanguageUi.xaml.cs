/*
 * Lets the user pick the application language from the view model's language list and writes the
 * choice to the shared options settings under "SelectedAppLanguage". Choosing the default language
 * stores null instead of the language object.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Model.Utilities;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaction logic for AppLanguageUi.xaml
    /// </summary>
    public partial class AppLanguageUi : UserControl, IViewUI
    {
        internal DraveLioProViewModel ViewModel;

        public AppLanguageUi(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            this.ViewModel = viewModel;
            var listOfLanguages = ViewModel.BrarerixApp.ListOfBrarerixLanguages;
            comboListeOfLanguages.ItemsSource = listOfLanguages;
        }

        private void comboListeOfLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = comboListeOfLanguages.SelectedItem as BrarerixLanguage;
            // Only the default language takes this branch; a cleared selection also ends up
            // storing null, through the assignment below.
            if (item != null && item.IsDefaultLanguage)
            {
                AppDataContext.ListeOfKeyValuesPairOptionsSettings.Remove("SelectedAppLanguage");
                // After removing and reassigning, the key exists with a null value, which the
                // Loaded handler treats as nothing stored and answers by selecting index 0.
                AppDataContext.ListeOfKeyValuesPairOptionsSettings["SelectedAppLanguage"] = null;
                return;
            }

            AppDataContext.ListeOfKeyValuesPairOptionsSettings["SelectedAppLanguage"] =
                comboListeOfLanguages.SelectedItem;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // On load the stored language is selected again when it is in the list; otherwise
            // index 0 is selected, which raises SelectionChanged and writes the setting.
            if (AppDataContext.ListeOfKeyValuesPairOptionsSettings.TryGetValue("SelectedAppLanguage", out var storedLanguage)
                && storedLanguage != null && comboListeOfLanguages.Items.Contains(storedLanguage))
            {
                // Reselecting raises SelectionChanged, which writes the same language back.
                comboListeOfLanguages.SelectedItem = storedLanguage;
                return;
            }
            comboListeOfLanguages.SelectedIndex = 0;
        }
    }
}
