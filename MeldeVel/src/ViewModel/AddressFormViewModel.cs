/*
 * Collects the address the user entered and sends it, with license and application details from
 * the shared model, to the registration service through a web-request dialog. The constructor
 * wires the run-registration command and loads Model from the data service. The command handler
 * reads the launch arguments from Model.SharedData, asks RalvenorAction for a request code, passes
 * the address data to SaveLastRequestParameters, builds the request object and hands it to the
 * dialog service. Whether that call returns normally or an exception is reported, control then
 * moves to the registration-code view.
 */
using System;
using System.Globalization;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using NLog;
using Ralvenor.Std.Libraries.Providers.Registration.Model;
using MeldeVel.Model;
using MeldeVel.Properties;
using MeldeVel.Services.Interfaces;

namespace MeldeVel.ViewModel
{
    public class AddressFormViewModel : ViewModelBase
    {
        #region consts

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        const string REGISTRATION_URL = "http://licenses.example:18080";

        #endregion

        #region fields

        private ICommand _buttonRunRegistrationCommand;
        private IGuiNavigationService _guiNavigationService;
        private IGuiDataService _guiDataService;
        private IGuiDialogService _guiDialogService;
        private ApplicationModel _model;

        #endregion

        #region ctor

        public AddressFormViewModel(IGuiNavigationService navigationService, IGuiDataService dataService,
            IGuiDialogService dialogService)
        {
            this._guiNavigationService = navigationService;
            this._guiDataService = dataService;
            this._guiDialogService = dialogService;
            this.ButtonRunRegistrationCommand = new RelayCommand(this.OnButtonRunRegistration);
            // Reset must run after the services are stored, because it reads the model from the
            // data service.
            this.Reset();
        }

        #endregion

        #region properties 

        public ICommand ButtonRunRegistrationCommand
        {
            get => this._buttonRunRegistrationCommand;
            private set => this._buttonRunRegistrationCommand = value;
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
            // Replaces Model with whatever the data service returns; RegistrationCodeViewModel
            // loads its Model through the same call.
            this.Model = this._guiDataService.GetCommonModel();
        }

        #endregion

        #region private methods

        private void OnButtonRunRegistration()
        {
            // Every step below reads through Model.SharedData, so a missing Args or RalvenorAction
            // raises an exception that the catch block reports instead of crashing the handler.
            try
            {
                //read application registration guid
                var applicationGuid = this.Model.SharedData.Args.ApplicationGuid;
                //read application name
                var applicationName = this.Model.SharedData.Args.ApplicationName;
                //read number of licenses
                var maxNumberOfRegistrations = this.Model.SharedData.Args.MaxNumberOfRegistrations;
                //get request code
                var requestCode = this.Model.SharedData.RalvenorAction.GetRequestCode(applicationGuid);
                //save request parameters
                this.Model.SharedData.RalvenorAction.SaveLastRequestParameters(this.CreateRegistrationData(),
                    applicationGuid, maxNumberOfRegistrations);

                // CreateRegistrationData builds a new object on each call, so the data saved above
                // and the data sent here are separate instances filled from the same address
                // fields.
                var regData = new RalvenorWebApiRequestData()
                {
                    RegistrationData = this.CreateRegistrationData(),
                    LicenseData = this.CreateLicenseData(),
                    RequestCode = requestCode,
                    Language = this.GetLanguage(),
                    ApplicationToRegistrateName = applicationName,
                    ApplicationToRegistrateGUID = applicationGuid,
                    CodeGeneratorVersion = 2
                };
                //initiate webrequest to registration service
                this._guiDialogService.ShowWebrequestDialog(regData);
            }
            catch (Exception ex)
            {
                //no error dialog is displayed to the user in case the server returned an erroneous response. Therefore we save the inner exception and show it to the user
                _logger.Error(ex);
                // The user-facing text is the failure message, a line break, then the exception
                // message with any inner message appended by PrintException.
                var exMsg = Resources.TxtErrorRegistrationFailed + Consts.NEW_LINE + this.PrintException(ex);
                //print exception in log
                _logger.Error(exMsg);
                //show exception in dialog
                this._guiDialogService.ShowExceptionDialog(exMsg);
            }
            //reset form to initial state
            this._guiNavigationService.NavigateTo(SimpleIoc.Default.GetInstance<RegistrationCodeViewModel>());
        }

        /// <summary>
        /// Returns the outer message alone when there is no inner exception or its message is
        /// empty. Otherwise it adds Consts.SPACE and the inner message wrapped in the bracket
        /// constants, so outer "Request failed" with inner "Timed out" yields "Request failed", the
        /// space, the opening bracket, "Timed out" and the closing bracket.
        /// </summary>
        private string PrintException(Exception ex)
        {
            if (!string.IsNullOrEmpty(ex.InnerException?.Message))
            {
                return ex.Message + Consts.SPACE + Consts.OPENING_BRACKET + ex.InnerException?.Message + Consts.CLOSING_BRACKET;
            }
            else
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns Consts.LANGUAGE_DE when the lowered current culture name contains it, and
        /// Consts.LANGUAGE_EN otherwise. The empty catch keeps the English default if reading the
        /// culture throws.
        /// </summary>
        private string GetLanguage()
        {
            //set default language EN
            var result = Consts.LANGUAGE_EN;
            //get current regional settings culture
            try
            {
                if (CultureInfo.CurrentCulture.Name.ToLower().Contains(Consts.LANGUAGE_DE))
                {
                    result = Consts.LANGUAGE_DE;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        private RalvenorRegistrationData CreateRegistrationData()
        {
            return new RalvenorRegistrationData
            {
                Company = this.Model.AddressData.Company,
                Firstname = this.Model.AddressData.Firstname,
                Lastname = this.Model.AddressData.Lastname,
                Street = this.Model.AddressData.Street,
                Zipcode = this.Model.AddressData.Zipcode,
                City = this.Model.AddressData.City,
                Country = this.Model.AddressData.Country,
                Phonenumber = this.Model.AddressData.Phonenumber,
                Email = this.Model.AddressData.Email
            };
        }

        /// <summary>
        /// License data comes from the launch arguments, not from the form, so only the
        /// registration part reflects user input.
        /// </summary>
        private RalvenorLicenseData CreateLicenseData()
        {
            return new RalvenorLicenseData
            {
                LicensedForCompany = this.Model.SharedData.Args.CompanyName,
                MaxNofRegistrations = this.Model.SharedData.Args.MaxNumberOfRegistrations
            };
        }

        #endregion
    }
}
