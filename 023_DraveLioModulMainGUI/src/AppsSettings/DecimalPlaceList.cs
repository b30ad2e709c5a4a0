using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    /// The decimal places page: one entry per kind of value, keyed as ViewModelAppSettings applies
    /// them, starting from the current global axis settings.
    /// </summary>
    public class DecimalPlaceList
    {
        public DecimalPlaceList()
        {
            var settings = AppDataContext.BrarerixApp?.AppAxisGlobalSettings;
            DecimalPlaces = new ObservableCollection<DecimalPlace>
            {
                new DecimalPlace("TEMPERATURNACHKOMMASTELLEN", settings?.TemperaturNachkommaStellen ?? 1),
                new DecimalPlace("HUMIDITYNACHKOMMASTELLEN", settings?.HumidityNachkommaStellen ?? 1),
                new DecimalPlace("PRESSURENACHKOMMASTELLEN", settings?.PressureNachkommaStellen ?? 1),
                new DecimalPlace("WASSERAKTIVITAETNACHKOMMASTELLEN", settings?.WasserAktivitätNachkommaStellen ?? 2),
                new DecimalPlace("AIRVELOCITYNACHKOMMASTELLEN", settings?.AirVelocityNachkommaStellen ?? 1),
                new DecimalPlace("ABSOLUTEHUMIDITYKOMMASTELLEN", settings?.AbsoluteHumiditykommaStellen ?? 1),
                new DecimalPlace("ENTHALPIEKOMMASTELLEN", settings?.EnthalpiekommaStellen ?? 1),
                new DecimalPlace("EMISSIONSFACTOR", settings?.EmissionsFaktor ?? 1),
                new DecimalPlace("DIGIT", settings?.DigitNachkommaStellen ?? 0),
                new DecimalPlace("", settings?.AndereGroessenNachkommaStellen ?? 1),
                new DecimalPlace("VOLUMENSTROMNACHKOMMASTELLEN", settings?.VolumenStromNachkommaStellen ?? 3),
            };
            MaxAnzahlXLabel = settings?.MaxAnzahlXLabel ?? 10;
        }

        public ObservableCollection<DecimalPlace> DecimalPlaces { get; }

        public int MaxAnzahlXLabel { get; set; }
    }

    public class DecimalPlace : INotifyPropertyChanged
    {
        private int _nachkommaStelle;

        public DecimalPlace(string key, int nachkommaStelle)
        {
            Key = key;
            _nachkommaStelle = nachkommaStelle;
        }

        public string Key { get; }

        public int NachkommaStelle
        {
            get => _nachkommaStelle;
            set { _nachkommaStelle = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
