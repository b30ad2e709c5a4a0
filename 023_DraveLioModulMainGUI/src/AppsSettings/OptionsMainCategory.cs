using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    /// A group of pages in the settings dialog's tree.
    /// </summary>
    public class OptionsMainCategory : IOptionsMainCategory, INotifyPropertyChanged
    {
        private bool _isExpanded;
        private bool _isItemSelected;

        public string Title { get; set; }

        public string Description { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set { _isExpanded = value; OnPropertyChanged(); }
        }

        public bool IsItemSelected
        {
            get => _isItemSelected;
            set { _isItemSelected = value; OnPropertyChanged(); }
        }

        public ObservableCollection<IOptionsItem> ListeOfOptionsItems { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString() => Title;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
