using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using NLog;
using System;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Services;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// View model class for the main settings
    /// </summary>
    public class SettingsMainViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// Instance of <see cref="NLog.Logger"/> for the current class.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Interface to a dialog service
        /// </summary>
        private IGuiDialogService _dialogService;

        /// <summary>
        /// Interface to a navigation service
        /// </summary>
        private IGuiNavigationService _navigationService;

        /// <summary>
        /// Interface to a data service
        /// </summary>
        private IGuiDataService _dataService;

        /// <summary>
        /// Current active view model to display in the applications main window
        /// </summary>
        private ViewModelBase _currentViewModel;

        /// <summary>
        /// Reference to the current displayed sub view.
        /// </summary>
        private string _currentView = "MenuItemGuiSettings";


        #endregion


        #region public members

        /// <summary>
        /// Gets or sets the current view model.
        /// </summary>
        public ViewModelBase CurrentViewModel
        {
            get
            {
                return _currentViewModel;
            }
            set
            {
                _currentViewModel = value;
                RaisePropertyChanged<ViewModelBase>(() => CurrentViewModel);
            }
        }

        /// <summary>
        /// Gets an instance of <see cref="Model.CIITerminalModel"/>.
        /// </summary>
        public CIITerminalModel Model { get; private set; }

        #endregion



        /// <summary>
        /// Constructor of class <see cref="SettingsMainViewModel"/>.
        /// </summary>
        public SettingsMainViewModel(IGuiDialogService dialogService, IGuiNavigationService navigationService, IGuiDataService dataService)
        {
            _dialogService = dialogService;
            _navigationService = navigationService;
            _dataService = dataService;

            _navigationService.OnNavigation += NavigationService_OnNavigation;

            // init model
            this.Model = _dataService.GetCIITerminalModel();
        }



        /// <summary>
        /// Navigate to the current view.
        /// </summary>
        public void NavigateToCurrentView()
        {
            _navigationService.NavigateTo(NavigationMainViewType.SettingsView, _currentView);
        }



        /// <summary>
        /// Handler for navigation events.
        /// </summary>
        private void NavigationService_OnNavigation(object sender, NavigationEventData e)
        {
            if (e.MainView != NavigationMainViewType.SettingsView)
            {
                return;
            }

            DoNavigate(e.NavigateToItem);
        }


        /// <summary>
        /// Navigate to a view.
        /// </summary>
        private void DoNavigate(string viewname)
        {
            ChangeViewVisibility(viewname);
            _currentView = viewname;
        }


        /// <summary>
        /// Changes the current view.
        /// </summary>
        private void ChangeViewVisibility(string viewname)
        {
            if (string.IsNullOrEmpty(viewname))
            {
                return;
            }

            switch (viewname)
            {
                case "MenuItemGuiSettings":
                    CurrentViewModel = SimpleIoc.Default.GetInstance<SettingsGuiViewModel>();
                    break;

                default:
                    var appEx = new ApplicationException($"Application error: Cannot navigate to unknown SUB VIEW '{viewname}'");
                    _logger.Error(appEx);
                    _dialogService.ShowExceptionDialog(appEx);
                    break;
            }


        }
    }
}
