/*
 * Hosts the language picker of the options view. On load it selects the language stored under the
 * SelectedAppLanguage key in the shared options settings, and each selection change writes back to
 * that same key, so the two handlers pass one value back and forth.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Model.Utilities;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    public partial class AppLanguageUI : UserControl, IViewUI
    {
        internal DraveLioProViewModel ViewModel;

        public AppLanguageUI(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            var c = ViewModel.BrarerixApp.ListOfBrarerixLanguages;
        }

        private void comboListeOfLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing the default language leaves the key mapped to null instead of the item. On
            // the next load that null fails the type test, so the first item gets selected.
            if (comboListeOfLanguages.SelectedItem is BrarerixLanguage sLang && sLang.IsDefaultLanguage)
            {
                AppDataContext.ListeOfKeyValuesPairOptionsSettings.Remove("SelectedAppLanguage");
                AppDataContext.ListeOfKeyValuesPairOptionsSettings["SelectedAppLanguage"] = null;
                return;
            }

            AppDataContext.ListeOfKeyValuesPairOptionsSettings["SelectedAppLanguage"] =
                comboListeOfLanguages.SelectedItem;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the stored language on load, or the first item when none is stored.
            if (AppDataContext.ListeOfKeyValuesPairOptionsSettings.TryGetValue("SelectedAppLanguage", out var storedLang)
                && storedLang is BrarerixLanguage storedLanguage)
                comboListeOfLanguages.SelectedItem = storedLanguage;
            else
                comboListeOfLanguages.SelectedIndex = 0;
        }
    }
}
