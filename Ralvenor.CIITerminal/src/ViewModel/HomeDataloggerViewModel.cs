/*
 * Backs the datalogger home view. The constructor stores the injected dialog, navigation and data
 * services and takes the CIITerminalModel from the data service for the view to bind to. Its
 * single command navigates back to the home view.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System.Windows;
using System.Windows.Input;

using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Model.Wizard;
using Ralvenor.CIITerminal.Services;

namespace Ralvenor.CIITerminal.ViewModel
{
    public class HomeDataloggerViewModel : ViewModelBase
    {

        // ==============================================================================================================================================
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private IGuiDialogService           _dialogService;
        private IGuiNavigationService       _navigationService;
        private IGuiDataService             _dataService;

        // ==============================================================================================================================================
        // PROPERTIES
        // ==============================================================================================================================================
        public ICommand                     ButtonPreviousCommand       { get; private set; }

        /// <summary>
        /// Taken once in the constructor and never replaced, so the view binds to whichever model
        /// instance the data service returned at that point.
        /// </summary>
        public CIITerminalModel             Model                       { get; private set; }

        
        // ==============================================================================================================================================
        // CONSTRUCTOR & INITIALIZATION
        // ==============================================================================================================================================
        public HomeDataloggerViewModel(IGuiDialogService dialogService, IGuiNavigationService navigationService, IGuiDataService dataService)
        {
            _dialogService          = dialogService;
            _navigationService      = navigationService;
            _dataService            = dataService;

            // init commands and event handler
            ButtonPreviousCommand   = new RelayCommand(ButtonPreviousCommandHandler);

            // Fetched after the command is created; the data service must be non-null here, and
            // the model is not fetched again later.
            Model                   = _dataService.GetCIITerminalModel();
        }


        // ==============================================================================================================================================
        // EVENT HANDLING
        // ==============================================================================================================================================
        private void ButtonPreviousCommandHandler()
        {
            // Navigates to the home view and passes the key "MenuItemHomeConnect" along; how that
            // key is used is up to the navigation service.
            _navigationService.NavigateTo(NavigationMainViewType.HomeView, "MenuItemHomeConnect");
        }


    }
}
