/*
 * Settings for one meter: its encryption settings and its connection. The connection is held as
 * the base connection type, so either a serial or an MQTT model fits. A new meter starts with a
 * serial connection and empty encryption settings.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
    public class MeterModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        private ConnectionBaseModel _connection = new ConnectBySerialModel();
        public ConnectionBaseModel Connection
        {
            get => _connection;
            set
            {
                // Compares references, so assigning the same instance again raises nothing. Edits
                // made inside the connection are not forwarded by this model.
                if (value != _connection)
                {
                    _connection = value;
                    NotifyPropertyChanged(nameof(Connection));
                }
            }
        }

		private EncryptionModel _encryption = new EncryptionModel();
		public EncryptionModel Encryption
		{
			get => _encryption;
			set
			{
				if (value != _encryption)
				{
					_encryption = value;
					NotifyPropertyChanged(nameof(Encryption));
				}
			}
		}
	}
}
