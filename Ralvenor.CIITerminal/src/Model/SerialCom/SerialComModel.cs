using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;

namespace Ralvenor.CIITerminal.Model.SerialCom
{
    /// <summary>
    /// Beinhaltet die Informationen zum einem seriellen Port
    /// </summary>
    public class SerialComModel : ObservableObject
    {
        private ObservableCollection<SerialComItemModel> _availableComPorts = new ObservableCollection<SerialComItemModel>();

        /// <summary>
        /// Liste der verfügbaren Serial COM Ports
        /// </summary>
        public ObservableCollection<SerialComItemModel> AvailableComPorts
        {
            get
            {
                return _availableComPorts;
            }
            set
            {
                Set(() => AvailableComPorts, ref _availableComPorts, value);
            }
        }

        private SerialComItemModel _selectedComPort = null;
        /// <summary>
        /// Der momentan eingestellte COM Port
        /// </summary>
        public SerialComItemModel SelectedComPort
        {
            get
            {
                return _selectedComPort;
            }
            set
            {
                Set(() => SelectedComPort, ref _selectedComPort, value);
            }
        }


    }
}
