/*
 * Builds the shell view model that holds the shared application model and the view currently
 * shown. Its constructor runs start-up in a fixed order: it fetches the shared model, reads the
 * JSON start argument, creates the tool functions for the registration directory, points two NLog
 * file targets into that directory, copies any stored registration data into the address data, and
 * then picks which start sections are visible. After that it only reacts to navigation events by
 * swapping the current view model.
 */
using MeldeVel.Model;
using MeldeVel.Services.Interfaces;
using MeldeVel.Services;
using MeldeVel.Services.Models;
using MeldeVel.Properties;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System.Windows;
using System;
using System.Diagnostics;
using Ralvenor.Std.Libraries.Providers.Registration.Utils;

using NLog;
using NLog.Targets;
using System.IO;
using Ralvenor.Std.Libraries.Providers.Registration.Model;
using Ralvenor.AppStartArguments.Model;

namespace MeldeVel.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add ViewModel properties and commands to this class.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region Private parameters

        private IGuiNavigationService _navigationService;
        private IGuiDataService _dataService;
        private ApplicationModel _model;
        private ViewModelBase _currentViewModel;

        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public properties

        public ApplicationModel Model
        {
            get
            {
                return _model;
            }
            private set
            {
                _model = value;
            }
        }

        /// <summary>
        /// The main view binds to this to choose which child view to show; the setter raises the
        /// change notification on every assignment, even when the value is unchanged.
        /// </summary>
        public ViewModelBase CurrentViewModel
        {
            get { return _currentViewModel; }
            set
            {
                _currentViewModel = value;
                RaisePropertyChanged(() => CurrentViewModel);
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel(IGuiNavigationService navigationService, IGuiDataService dataService)
        {
            _navigationService = navigationService;
            _dataService = dataService;
            CurrentViewModel = SimpleIoc.Default.GetInstance<StartViewModel>();

            _navigationService.OnNavigation += OnNavigation;
            // Reset must run first because every later step reads Model, and
            // LoadApplicationRegistrationData must come before the two steps that call into
            // ToolFunctions.
            Reset();
            InitApplicationStartArguments();
            LoadApplicationRegistrationData();
            SetLoggerFileTargets();
            ScanSystemFoldersForRegistrationData();
            SetStartConditionViewsVisible();
        }

        #endregion

        #region Methods

        /// <summary>
        /// With GuiDataService this returns its single lazily created model, so Model is the same
        /// object that StartViewModel holds.
        /// </summary>
        public void Reset()
        {
            Model = _dataService.GetCommonModel();
        }

        #region Private methods

        private void InitApplicationStartArguments()
        {
            // Element 0 is the program path, so a count above one means at least one argument was
            // passed; only the first is read, as JSON, and its presence also reveals the section
            // for running registration.
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                Model.SharedData.Args.LoadFromJsonData(Environment.GetCommandLineArgs()[1]);
                Model.StartModel.ShowRunRegistrationSection = true;
            }

            // This runs even without arguments, and then ApplicationName is whatever the default
            // Args holds.
            Model.StartModel.StartInfoTitle = string.Format(Resources.TxtStartInfoTitle, Model.SharedData.Args.ApplicationName);
        }

        private void LoadApplicationRegistrationData()
        {
            var registrationDataDir = Model.SharedData.Args.RegistrationFilesDirectory;
            // Later start-up steps and StartViewModel reach registration storage through this
            // object, so it has to exist before they run.
            Model.SharedData.ToolFunctions = new ToolFunctions(registrationDataDir);
        }

        private void SetStartConditionViewsVisible()
        {
            // The registration-code and troubleshooting sections show only when this scan reports
            // stored registration data.
            var registrationDataFound = Model.SharedData.ToolFunctions.ScanSystemFoldersForRegistrationData();
            Model.StartModel.ShowRegistrationCodeSection = registrationDataFound;
            Model.StartModel.ShowTroubleshootingSection = registrationDataFound;
        }

        private void SetLoggerFileTargets()
        {
            // Without arguments or a directory, both targets keep the paths from the NLog
            // configuration.
            if (string.IsNullOrEmpty(Model.SharedData.Args?.RegistrationFilesDirectory))
            {
                return;
            }

            // With directory D, the files become D\Logs\RegistrationFileLog.txt and
            // D\Logs\RegistrationTraceFileLog.txt.
            SetLoggerFilePath(@"RegistrationFileTarget", Path.Combine(Model.SharedData.Args.RegistrationFilesDirectory, @"Logs", @"RegistrationFileLog.txt"));
            SetLoggerFilePath(@"RegistrationTraceFileTarget", Path.Combine(Model.SharedData.Args.RegistrationFilesDirectory, @"Logs", @"RegistrationTraceFileLog.txt"));

            // These lines are logged after both targets are retargeted, so they use the new paths.
            Logger.Debug(@"Application is starting up, NLog FileTarget for user path is dynamically configured.");
            Logger.Debug(@"CurrentCulture is " + System.Globalization.CultureInfo.CurrentCulture.ToString() + @", CurrentUICulture is " + System.Globalization.CultureInfo.CurrentUICulture.ToString());
        }

        private static void SetLoggerFilePath(string targetName, string filePath)
        {
            // The cast expects a target of this name that is a FileTarget; ReconfigExistingLoggers
            // then makes loggers that already exist use the changed file name.
            var fileTarget = (FileTarget)LogManager.Configuration.FindTargetByName(targetName);
            fileTarget.FileName = filePath;
            LogManager.ReconfigExistingLoggers();
        }

        private void ScanSystemFoldersForRegistrationData()
        {
            var registrationData = Model.SharedData.ToolFunctions.GetUserRegistrationData();

            // Null means no stored registration data, and the address data keeps its current
            // values, IsCompanyReadonly included.
            if (registrationData == null)
            {
                return;
            }

            Model.AddressData.Company = GetCompany(registrationData);
            Model.AddressData.Firstname = registrationData.Firstname;
            Model.AddressData.Lastname = registrationData.Lastname;
            Model.AddressData.Street = registrationData.Street;
            Model.AddressData.Zipcode = registrationData.Zipcode;
            Model.AddressData.City = registrationData.City;
            Model.AddressData.Country = registrationData.Country;
            Model.AddressData.Phonenumber = registrationData.Phonenumber;
            Model.AddressData.Email = registrationData.Email;
            Model.AddressData.IsCompanyReadonly = Model.SharedData.Args.IsCompanyNameReadonly;
        }

        private string GetCompany(RalvenorRegistrationData existingRegistrationData)
        {
            // The argument's company wins only when it is marked read-only and is non-empty.
            // Read-only with CompanyName "X" gives "X"; read-only with an empty CompanyName, or
            // not read-only at all, gives the stored company.
            if (Model.SharedData.Args.IsCompanyNameReadonly && !string.IsNullOrEmpty(Model.SharedData.Args.CompanyName))
            {
                return Model.SharedData.Args.CompanyName;
            }

            return existingRegistrationData.Company;
        }

        #endregion

        #region Event handlers

        private void OnNavigation(object sender, NavigationEvent e)
        {
            // The current ViewModel has changed, inform the XAML view!
            CurrentViewModel = e.ViewToNavigateTo;
        }

        #endregion

        #endregion
    }
}
