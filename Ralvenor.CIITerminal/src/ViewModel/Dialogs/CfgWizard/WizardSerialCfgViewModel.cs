using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using NLog;
using System.Windows;
using System.Windows.Input;
using Ralvenor.CIITerminal.Model.SerialCom;
using Ralvenor.CIITerminal.Model.Wizard;
using Ralvenor.Libraries.CIITerminal.Settings.Model;

namespace Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard
{
    /// <summary>
    /// Wizards serial configuration page view model.
    /// </summary>
    public class WizardSerialCfgViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// Instance of <see cref="NLog.Logger"/> for the current class.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion


        #region public members

        /// <summary>
        /// Gets or sets the ICommand for the serial port parameter tool button.
        /// </summary>
        public ICommand LoadDefaultSerialValues { get; private set; }

        /// <summary>
        /// Gets the instance of the current <see cref="ConfigWizardModel"/>.
        /// </summary>
        public ConfigWizardModel WizardModel { get; private set; }

        /// <summary>
        /// Gets the instance of the current <see cref="ConnectBySerialModel"/>.
        /// </summary>
        public ConnectBySerialModel SerialModel { get; private set; } = new ConnectBySerialModel();

        /// <summary>
        /// Gets the instance of the current <see cref="SerialConfigValues"/>.
        /// </summary>
        public SerialConfigValues SerialCfg { get; private set; } = new SerialConfigValues();

        #endregion



        /// <summary>
        /// Constructor
        /// </summary>
        public WizardSerialCfgViewModel()
        {
            LoadDefaultSerialValues = new RelayCommand(LoadDefaultSerialValuesHandler);
        }



        /// <summary>
        /// Init this dialogs view model
        /// </summary>
        public void InitDialog(ConfigWizardModel wizardModel, ConnectionBaseModel connectionModel)
        {
            WizardModel = wizardModel;

            if (connectionModel is ConnectBySerialModel)
            {
                SerialModel = connectionModel as ConnectBySerialModel;
            }       
        }


        /// <summary>
        /// LoadDefaultSerialValues handler
        /// </summary>
        private void LoadDefaultSerialValuesHandler()
        {
            SerialModel.LoadDefaultValues();
        }


    }
}
