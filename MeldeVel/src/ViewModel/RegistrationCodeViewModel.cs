/*
 * Checks a registration code typed by the user and, on success, launches a follow-up program and
 * shuts the application down. The code is stripped of separators and parsed to a long. It is then
 * passed, with the application GUID and license count, to RalvenorAction.HandleRegistrationCode.
 * The result picks which info dialog appears and which close callback runs, and both callbacks end
 * the application. The view model also listens to the dialog service's web-service-dialog-closed
 * event and opens the troubleshooting dialog when that event reports false.
 */
using MeldeVel.Services.Interfaces;
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MeldeVel.Model;
using MeldeVel.Properties;
using GalaSoft.MvvmLight.Ioc;
using NLog;
using Ralvenor.Std.Libraries.Providers.Registration.Model;
using System.IO;
using System.Diagnostics;
using System.Windows;

namespace MeldeVel.ViewModel
{
    public class RegistrationCodeViewModel : ViewModelBase
    {
        #region consts

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region fields

        private ICommand _buttonCheckCodeCommand;
        private ICommand _buttonTroubleshootingCommand;
        private IGuiNavigationService _guiNavigationService;
        private IGuiDataService _guiDataService;
        private IGuiDialogService _guiDialogService;
        private ApplicationModel _model;

        #endregion

        #region ctor

        public RegistrationCodeViewModel(IGuiNavigationService navigationService, IGuiDataService dataService,
            IGuiDialogService dialogService)
        {
            this._guiNavigationService = navigationService;
            this._guiDataService = dataService;
            this._guiDialogService = dialogService;
            this.ButtonCheckCodeCommand = new RelayCommand(this.OnButtonCheckCode);
            this.ButtonTroubleshootingCommand = new RelayCommand(this.OnButtonTroubleshootingCommand);
            // Subscribed once per instance, so OnDialogClosedAfterError runs whenever the dialog
            // service raises OnWebserviceDialogClosed.
            this._guiDialogService.OnWebserviceDialogClosed += this.OnDialogClosedAfterError;
            this.Reset();
        }

        #endregion

        #region properties 

        public ICommand ButtonCheckCodeCommand
        {
            get => this._buttonCheckCodeCommand;
            private set => this._buttonCheckCodeCommand = value;
        }

        public ICommand ButtonTroubleshootingCommand
        {
            get => this._buttonTroubleshootingCommand;
            private set => this._buttonTroubleshootingCommand = value;
        }

        public ApplicationModel Model
        {
            get => this._model;
            private set => this._model = value;
        }

        #endregion

        #region public methods

        public void Reset()
        {
            this.Model = this._guiDataService.GetCommonModel();
        }

        #endregion

        #region private methods

        private void OnButtonCheckCode()
        {
            try
            {
                // A null or empty code returns without showing any message.
                if (string.IsNullOrEmpty(this.Model.CodeModel.RegistrationCode))
                {
                    return;
                }

                //get code without separators
                var regCode = this.Model.CodeModel.RegistrationCode.Trim().Replace(Consts.HYPHEN, string.Empty)
                    .Replace(Consts.SPACE, string.Empty);
                // TryParse fails for anything other than digits with an optional sign, and for
                // values beyond long.MaxValue. A 20-digit code is therefore reported as not a
                // valid number. The error text shows the code as the user typed it, not the
                // stripped form.
                var regCodeInt = 0L;
                if (!long.TryParse(regCode, out regCodeInt))
                {
                    this._guiDialogService.ShowExceptionDialog(
                        string.Format(Resources.TxtNotValidNumber, this.Model.CodeModel.RegistrationCode));
                    return;
                }


                // A false result shows the failure text, and closing that box runs
                // OnCloseMessageBox, which shuts down. A true result shows the success text and
                // hands off to OnStartApplication.
                if (!this.Model.SharedData.RalvenorAction.HandleRegistrationCode(regCodeInt,
                    this.Model.SharedData.Args.ApplicationGuid, this.Model.SharedData.Args.MaxNumberOfRegistrations))
                {
                    this._guiDialogService.ShowInfoDialog(Resources.TxtRegistrationFailed, this.OnCloseMessageBox);
                    return;
                }

                this._guiDialogService.ShowInfoDialog(Resources.TxtRegistrationDoneStartingApp,
                    this.OnStartApplication);
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged; the user sees no dialog and the form stays
                // open.
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Gathers the same arguments and request code as the closed-dialog handler, opens the
        /// troubleshooting dialog, then navigates to the container's RegistrationCodeViewModel
        /// instance.
        /// </summary>
        private void OnButtonTroubleshootingCommand()
        {
            var applicationGuid = this.Model.SharedData.Args.ApplicationGuid;
            var applicationName = this.Model.SharedData.Args.ApplicationName;
            var registrationProcessVersion = this.Model.SharedData.Args.RegistrationProcessVersion;
            var maxNumberOfRegistrations = this.Model.SharedData.Args.MaxNumberOfRegistrations;
            var requestCode = this.Model.SharedData.RalvenorAction.GetRequestCode(applicationGuid);
            this._guiDialogService.ShowTroubleshootingDialog(applicationName, requestCode, registrationProcessVersion,
                maxNumberOfRegistrations, this.Model.AddressData);
            //reset form to initial state
            this._guiNavigationService.NavigateTo(SimpleIoc.Default.GetInstance<RegistrationCodeViewModel>());
        }

        private void OnDialogClosedAfterError(object sender, bool e)
        {
            //show troubleshooting dialog if user leaves registration response dialog
            var applicationGuid = this.Model.SharedData.Args.ApplicationGuid;
            var applicationName = this.Model.SharedData.Args.ApplicationName;
            var registrationProcessVersion = this.Model.SharedData.Args.RegistrationProcessVersion;
            var maxNumberOfRegistrations = this.Model.SharedData.Args.MaxNumberOfRegistrations;
            var requestCode = this.Model.SharedData.RalvenorAction.GetRequestCode(applicationGuid);
            // The request code is fetched before this test, so GetRequestCode runs even when the
            // flag is true and no dialog follows.
            if (!e)
            {
                this._guiDialogService.ShowTroubleshootingDialog(applicationName, requestCode,
                    registrationProcessVersion, maxNumberOfRegistrations, this.Model.AddressData);
            }
        }

        private void OnStartApplication()
        {
            try
            {
                // When no follow-up program is configured, nothing is launched, but the shutdown
                // below still runs.
                if (!string.IsNullOrEmpty(this.Model.SharedData.Args.ApplicationToLaunchAfterRegistration))
                {
                    // The path is resolved against the current directory. The working directory is
                    // set to the folder holding the resolved file, so the launched program starts
                    // from its own location.
                    var processInfo = new ProcessStartInfo
                    {
                        FileName = Path.GetFullPath(this.Model.SharedData.Args.ApplicationToLaunchAfterRegistration),
                        WindowStyle = ProcessWindowStyle.Normal,
                        WorkingDirectory = Path.GetDirectoryName(
                            Path.GetFullPath(this.Model.SharedData.Args.ApplicationToLaunchAfterRegistration))
                    };
                    Process.Start(processInfo);
                }
            }
            catch (Exception ex)
            {
                // A failed launch is only logged; the application still shuts down.
                _logger.Error(ex);
            }

            Application.Current.Shutdown();
        }

        private void OnCloseMessageBox()
        {
            Application.Current.Shutdown();
        }

        #endregion
    }
}
