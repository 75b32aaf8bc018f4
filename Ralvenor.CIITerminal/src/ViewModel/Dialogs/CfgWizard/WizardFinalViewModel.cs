using GalaSoft.MvvmLight;
using NLog;
using System.Windows;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model.Wizard;


namespace Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard
{
    /// <summary>
    /// Wizards final page view model.
    /// </summary>
    public class WizardFinalViewModel : ViewModelBase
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

        #endregion



        /// <summary>
        /// Constructor
        /// </summary>
        public WizardFinalViewModel()
        {
        }



        /// <summary>
        /// Init this dialogs view model
        /// </summary>
        public void InitDialog(ConfigWizardModel wizardModel)
        {
            WizardModel = wizardModel;
        }
    }
}
