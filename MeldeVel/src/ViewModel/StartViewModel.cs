/*
 * Backs the start page. Three commands lead to the address registration form, to the
 * registration-code view, or to a troubleshooting dialog followed by the registration-code view.
 * The model comes from the shared data service, and MainViewModel's start-up must already have set
 * its Args and ToolFunctions.
 */
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

using MeldeVel.Model;
using MeldeVel.Services.Interfaces;

namespace MeldeVel.ViewModel
{
    public class StartViewModel : ViewModelBase
    {
        #region Private parameters

        private IGuiNavigationService _navigationService;
        private IGuiDataService _dataService;
        private IGuiDialogService _dialogService;

        #endregion

        #region Public properties

        /// <summary>
        /// Bound to the start page's buttons; each is a RelayCommand with no can-execute check, so
        /// it is always enabled.
        /// </summary>
        public ICommand ButtonShowAddressRegistrationFormCommand { get; private set; }

        public ICommand ButtonShowRegistrationCodeViewCommand { get; private set; }

        public ICommand ButtonTroubleshootingCommand { get; private set; }

        public ApplicationModel Model { get; private set; }

        #endregion

        #region Constructor

        public StartViewModel(IGuiNavigationService navigationService, IGuiDataService dataService, IGuiDialogService dialogService)
        {
            _navigationService = navigationService;
            _dataService = dataService;
            _dialogService = dialogService;

            ButtonShowAddressRegistrationFormCommand = new RelayCommand(StartAddressRegistrationProcess);
            ButtonShowRegistrationCodeViewCommand = new RelayCommand(StartRegistrationCodeProcess);
            ButtonTroubleshootingCommand = new RelayCommand(StartTroubleshooting);
            Reset();
        }

        #endregion

        #region Methods

        public void Reset()
        {
            // Called from the constructor, so Model is set before any command can run.
            Model = _dataService.GetCommonModel();
        }

        private void StartAddressRegistrationProcess()
        {
            // SimpleIoc returns the same cached instance on each call, so the form keeps its state
            // between visits.
            var viewModel = SimpleIoc.Default.GetInstance<AddressFormViewModel>();
            _navigationService.NavigateTo(viewModel);
        }

        private void StartRegistrationCodeProcess()
        {
            var viewModel = SimpleIoc.Default.GetInstance<RegistrationCodeViewModel>();
            _navigationService.NavigateTo(viewModel);
        }

        private void StartTroubleshooting()
        {
            // All values come from the JSON start arguments; the shared tool functions compute the
            // fingerprint from the application GUID.
            var applicationGuid = Model.SharedData.Args.ApplicationGuid;
            var applicationName = Model.SharedData.Args.ApplicationName;
            var registrationProcessVersion = Model.SharedData.Args.RegistrationProcessVersion;
            var maxNumberOfRegistrations = Model.SharedData.Args.MaxNumberOfRegistrations;
            var machineFingerprint = Model.SharedData.ToolFunctions.GetMachineFingerprint(applicationGuid);

            //
            // Open Trouble shooting dialog
            //
            _dialogService.ShowTroubleshootingDialog(applicationName, machineFingerprint, registrationProcessVersion, maxNumberOfRegistrations, Model.AddressData);

            //
            // Go back to Registrationcode after dialog is closed.
            //
            var viewModel = SimpleIoc.Default.GetInstance<RegistrationCodeViewModel>();
            // This runs after ShowTroubleshootingDialog returns, so troubleshooting always ends on
            // the registration-code view.
            _navigationService.NavigateTo(viewModel);
        }

        #endregion
    }
}
