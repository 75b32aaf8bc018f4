/*
 * Base for meter connection models, carrying only a display name that starts as "Nameless
 * connection" and is announced on every assignment. Derived models hide PropertyChanged with their
 * own event, so a ConnectionName change is raised only on this base event.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
    public class ConnectionBaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _connectionName = "Nameless connection";
        public string ConnectionName
        {
            get => _connectionName;
            set
            {
                _connectionName = value;
                NotifyPropertyChanged(nameof(ConnectionName));
            }
        }
    }
}
