using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using NLog;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Services;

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
    public class MainViewModel : ViewModelBase
    {
        #region Object Attributes and Constructor
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        // Event to notify gui sub views on navigation
        public static event EventHandler OnNavigationEvent;

        private IGuiDialogService _dialogService;
        private IGuiDataService _dataService;
        private IGuiNavigationService _navigationService;

        private string _currentView = string.Empty;
        public string _titleToShow = "-not-defined-";

        public string _licenseText = string.Empty;


        public MainViewModel(
            IGuiDialogService dialogService,
            IGuiDataService dataService,
            IGuiNavigationService navigationService)
        {
            // Init services
            _dialogService = dialogService;
            _dataService = dataService;
            _navigationService = navigationService;

            // Init events
            _navigationService.OnNavigation += NavigationService_OnNavigation;

            // Showing home view
            DoNavigate(Items.Home.NavigationKey);

            // End application task on close (ON termination when Ralvenor.CIITerminal.exe is running via debugger this is not called !!!)
            Application.Current.MainWindow.Closing += MainWindow_OnClosing;

            // Init license text
            UpdateLicenseText();

            // GUI model
            Model = _dataService.GetCIITerminalModel();
        }
        #endregion

        #region License informations
        private void UpdateLicenseText()
        {
            // To see this text the user needs to enter a customer number/serial number instead of using a demo license
            if (AppLicense.Instance.License.LicenseValue.HardwareRestrictions == Std.Libraries.Providers.License.RalvenorLicenseProvider.LicenseHardwareRestrictions.COM_Standard)
            {
                //Note: "LicenseValue.Company" should be used here => DataProvider not initialized at this time
                LicenseText = string.Format(Properties.Resources.TxtLicensedFor, AppLicense.Instance.License.LicenseValue.Company)
                    .Replace("<br>", System.Environment.NewLine);
            }
        }
        #endregion

        #region Navigation handling
        private void NavigationService_OnNavigation(object sender, NavigationEventData e)
        {
            // Change to resulting view if only when navigation is requested to THIS VIEW
            if (e.MainView != NavigationMainViewType.NavigationView)
            {
                return;
            }

            DoNavigate(e.NavigateToItem);
        }

        private void DoNavigate(string viewname)
        {
            _logger.Trace($"Navigate to: {viewname}");

            if (viewname.Equals(Items.Close.NavigationKey))
            {
                _dialogService.ShowCloseApplicationDialog();
            }
            else
            {
                // Change view visibility
                ChangeViewVisibility(viewname);

                // Store current view
                _currentView = viewname;
            }

            // Set selected item in navigation bar
            SimpleIoc.Default.GetInstance<NavigationViewModel>().SelectedItem = viewname;

            // Send event for resuming polling
            OnNavigationEvent?.Invoke(this, null);
        }

        private void ChangeViewVisibility(string viewname)
        {
            if (string.IsNullOrEmpty(viewname))
            {
                return;
            }

            switch (viewname)
            {
                case "ItemHome":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<HomeMainViewModel>();
                    TitleToShow = Properties.Resources.TxtTitleHomeView;
                    break;
                case "ItemLogData":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<LoggerViewModel>();
                    TitleToShow = Properties.Resources.TxtTitleLogView;
                    break;
                case "ItemSettings":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<SettingsMainViewModel>();
                    TitleToShow = Properties.Resources.TxtTitleSettingsView;
                    break;
                case "ItemAbout":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<AboutViewModel>();
                    TitleToShow = Properties.Resources.TxtTitleAboutView;
                    break;
                default:
                    ApplicationException exx = new ApplicationException($"Application error: Cannot navigate to unknown view '{viewname}'");
                    _logger.Error(exx);
                    _dialogService.ShowExceptionDialog(exx);
                    break;
            }
        }
        #endregion

        #region Events - close application
        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            // On close Ralvenor.CIITerminal application
            AppSaver.Instance.Save();

            // Stop logging
            LogManager.Shutdown();

            // Stop COM up service
            AppDeviceCII.Instance.EndApplication();
        }
        #endregion

        #region Propertiess
        public GalaSoft.MvvmLight.ViewModelBase CurrentViewModel
        {
            get
            {
                return _currentViewModel;
            }
            set
            {
                _currentViewModel = value;
                RaisePropertyChanged(() => CurrentViewModel);
            }
        }
        private GalaSoft.MvvmLight.ViewModelBase _currentViewModel;

        public string TitleToShow
        {
            get
            {
                return _titleToShow;
            }

            set
            {
                _titleToShow = value;
                RaisePropertyChanged(() => TitleToShow);
            }
        }

        public string LicenseText
        {
            get
            {
                return _licenseText;
            }

            set
            {
                _licenseText = value;
                RaisePropertyChanged(() => LicenseText);
            }
        }

        public CIITerminalModel Model { get; private set; }
        #endregion
    }
}
