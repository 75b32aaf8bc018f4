/*
 * Root settings object that groups the configured meters with the shared CSV export options. Both
 * members start non-null. Their setters replace the instance without raising a notification, so
 * additions to or removals from Meters are reported only by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ralvenor.Libraries.CIITerminal.Settings.Model;

namespace Ralvenor.Libraries.CIITerminal.Settings.SettingsDTO
{
    public class CIITerminalSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ObservableCollection<MeterModel> Meters { get => _meters; set { _meters = value; } }
        public CsvSettingsModel CsvSettings { get => _csvSettings; set { _csvSettings = value; } }

        private ObservableCollection<MeterModel> _meters = new ObservableCollection<MeterModel>();
        private CsvSettingsModel _csvSettings = new CsvSettingsModel();
    }
}
