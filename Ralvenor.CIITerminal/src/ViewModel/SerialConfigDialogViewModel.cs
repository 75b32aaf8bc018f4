using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using NLog;
using System.Windows.Input;
using Ralvenor.CIITerminal.Model.SerialCom;
using Ralvenor.Libraries.CIITerminal.Settings.Model;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class SerialConfigDialogViewModel : ViewModelBase
    {
        #region Object Attributes and Constructor

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public SerialConfigDialogViewModel()
        {
            // Init commands
            LoadDefaultsForMbusCommand = new RelayCommand(LoadDefaultsForMbusCommandHandler);
            LoadDefaultsForOpticalHeadCommand = new RelayCommand(LoadDefaultsForOpticalCommandHeadHandler);
        }

        public void InitDialog(ConnectBySerialModel originalConfig)
        {
            // Create local working copy of presented serial connection config
            Model = new ConnectBySerialModel(originalConfig);
        }
        #endregion

        #region Properties
        public ConnectBySerialModel Model { get; private set; }

        public SerialConfigValues SerialCfg { get; private set; } = new SerialConfigValues();
        #endregion

        #region Commands
        public ICommand LoadDefaultsForMbusCommand
        {
            get;
            private set;
        }

        private void LoadDefaultsForMbusCommandHandler()
        {
            Model.SerialConnectionType = ConnectBySerialModel.SerialConnectionTypes.WiredMbus;
            Model.LoadDefaultValues();
        }


        public ICommand LoadDefaultsForOpticalHeadCommand
        {
            get;
            private set;
        }

        private void LoadDefaultsForOpticalCommandHeadHandler()
        {
            Model.SerialConnectionType = ConnectBySerialModel.SerialConnectionTypes.OpticalHead;
            Model.LoadDefaultValues();
        }
        #endregion
    }
}
