using System.ComponentModel;
using System.Runtime.CompilerServices;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    /// One page of the settings dialog: its title, description, icon and the control it shows.
    /// </summary>
    public class OptionsItem : IOptionsItem, INotifyPropertyChanged
    {
        private bool _isItemSelected;

        public OptionsItem(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string ImagePath { get; set; }

        public IViewUI OptionContentUI { get; set; }

        public bool IsItemSelected
        {
            get => _isItemSelected;
            set { _isItemSelected = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString() => Title;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
