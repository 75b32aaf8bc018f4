using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using MaterialDesignThemes.Wpf;
using NLog;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Services;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Properties;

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
    public class HomeMainViewModel : ViewModelBase
    {
        #region Object Attributes
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private IGuiDialogService _dialogService;
        private IGuiNavigationService _navigationService;
        private IGuiDataService _dataService;

        // NOTE: If the home view is closed & opened again this view is hooked up to the navigation service multiple times => main view shown twice in history
        private const int CONST_SNACKBAR_DISPLAY_TIME_MS = 60000; // = 1 minute
        #endregion

        #region Constructor
        public HomeMainViewModel(
            IGuiDialogService dialogService,
            IGuiNavigationService navigationService,
            IGuiDataService dataService)
        {
            // Init services
            _dialogService = dialogService;
            _navigationService = navigationService;
            _dataService = dataService;

            // Init sub messages
            SnackbarMessages = new SnackbarMessageQueue(TimeSpan.FromMilliseconds(CONST_SNACKBAR_DISPLAY_TIME_MS));

            // Init events
            _navigationService.OnNavigation += NavigationService_OnNavigation;

            // Init model
            Model = _dataService.GetCIITerminalModel();
            Model.CommonGui.PropertyChanged += CommonGui_PropertyChanged;

            // Check for updates
            CheckForUpdates();
        }
        #endregion

        #region Navigation to main history item

        //Note: This is required as if updates are dowloaded while home view is hidden
        public void NavigateToCurrentView()
        {
            // Navigate to home sub-item
            _navigationService.NavigateTo(NavigationMainViewType.HomeView, _currentView);
        }
        #endregion

        #region Navigation between home sub items
        private string _currentView = Items.HomeConnect.NavigationKey;
        public GalaSoft.MvvmLight.ViewModelBase CurrentViewModel
        {
            get { return _currentViewModel; }
            set
            {
                _currentViewModel = value;
                RaisePropertyChanged(() => CurrentViewModel);
            }
        }
        private GalaSoft.MvvmLight.ViewModelBase _currentViewModel;

        private void NavigationService_OnNavigation(object sender, NavigationEventData e)
        {
            // Change to resulting view if only when navigation is requested to THIS VIEW
            if (e.MainView != NavigationMainViewType.HomeView)
            {
                return;
            }

            DoNavigate(e.NavigateToItem);
        }

        private void DoNavigate(string viewname)
        {
            // Change view visibility
            ChangeViewVisibility(viewname);

            // Store current view
            _currentView = viewname;
        }

        private void ChangeViewVisibility(string viewname)
        {
            if (string.IsNullOrEmpty(viewname))
            {
                return;
            }

            switch (viewname)
            {
                case "MenuItemHomeConnect":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<HomeConnectionViewModel>();
                    break;
                case "MenuItemHomeDatalogger":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<HomeDataloggerViewModel>();
                    break;
                default:
                    var exx = new ApplicationException($"Application error: Cannot navigate to unknown SUB VIEW '{viewname}'");
                    _logger.Error(exx);
                    _dialogService.ShowExceptionDialog(exx);
                    break;
            }
        }
        #endregion

        #region Properties
        public CIITerminalModel Model { get; private set; }

        public SnackbarMessageQueue SnackbarMessages { get; private set; }
        #endregion

        #region Methods
        private void CommonGui_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion

        #region Auto update
        private void CheckForUpdates()
        {
            // The check itself is done in the AboutViewModel: it was done here, but then user needs to navigate first to the view.
            try
            {
                // Check for updates
                if (AboutViewModel.IsUpdateAvailableEx())
                {
                    SnackbarMessages.Enqueue(Resources.TxtSnackbarUpdateAvailableText, Resources.TxtSnackbarUpdateAvailableRun,
                        new Action(StartApplicationUpdate));
                }
            }
            catch (Exception e)
            {
                _logger.Error($"Cannot check for updates: {e.Message}");
                _logger.Error(e);
            }
        }

        private void StartApplicationUpdate()
        {
            AboutViewModel.ShowUpdates();
        }
        #endregion
    }
}
