using GalaSoft.MvvmLight;
using NLog;
using System.Windows;
using Ralvenor.CIITerminal.Model.Wizard;
using Ralvenor.Libraries.CIITerminal.Settings.Model;

namespace Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard
{
    /// <summary>
    /// Wizards encrypotion configuration page view model.
    /// </summary>
    public class WizardEncryptionCfgViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// Instance of <see cref="NLog.Logger"/> for the current class.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion


        #region public members

        /// <summary>
        /// Gets the instance of the current <see cref="ConfigWizardModel"/>.
        /// </summary>
        public ConfigWizardModel WizardModel { get; private set; }

        /// <summary>
        /// Gets the instance of the current <see cref="EncryptionModel"/>.
        /// </summary>
        public EncryptionModel EncryptModel { get; private set; }


        #endregion



        /// <summary>
        /// Constructor
        /// </summary>
        public WizardEncryptionCfgViewModel()
        {
        }



        /// <summary>
        /// Init this dialogs view model
        /// </summary>
        public void InitDialog(ConfigWizardModel wizardModel, EncryptionModel encryptModel)
        {
            EncryptModel = encryptModel;
            WizardModel = wizardModel;
        }


    }
}
