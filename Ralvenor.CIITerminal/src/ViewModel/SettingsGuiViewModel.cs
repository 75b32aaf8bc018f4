using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MaterialDesignThemes.Wpf;
using NLog;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Services;
using Ralvenor.Libraries.CIITerminal.Settings.SettingsDTO;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Libraries.Helpers.CommonModel;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// View model class for the GUI settings dialog.
    /// </summary>
    public class SettingsGuiViewModel : ViewModelBase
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

        private readonly PaletteHelper _paletteHelper = new PaletteHelper();

        private ApplicationSettings _jsonAppSettings = new ApplicationSettings();


        private GuiLanguageModel _guiLanguage = new GuiLanguageModel();

        #endregion



        #region public members

        /// <summary> List of valid <see cref="NLog.LogLevel"/> type. </summary>
        public ObservableCollection<LogLevelType> AvailableLogLevel { get; set; } = new ObservableCollection<LogLevelType>()
        {
            LogLevelType.Trace,
            LogLevelType.Info,
            LogLevelType.Debug
        };


        /// <summary>
        /// Gets or sets an ICommand for the next button.
        /// </summary>
        public ICommand ButtonNextCommand { get; private set; }

        /// <summary>
        /// Gets or sets an ICommand to toggle the dark mode.
        /// </summary>
        public ICommand ToggleDarkModeCommand { get; private set; }

        /// <summary>
        /// Gets or sets an ICommand to toggle the window style.
        /// </summary>
        public ICommand ToggleWindowStyleCommand { get; private set; }

        /// <summary>
        /// Gets or sets an ICommand to toggle the window state.
        /// </summary>
        public ICommand ToggleWindowStateCommand { get; private set; }




        /// <summary>
        /// Gets or sets the application settigns JSON DTO model.
        /// </summary>
        public ApplicationSettings JsonAppSettings
        {
            get
            {
                return _jsonAppSettings;
            }
            set
            {
                _jsonAppSettings = value;
                RaisePropertyChanged<ApplicationSettings>(() => JsonAppSettings);
            }
        }


        /// <summary>
        /// Gets or sets the selected available language.
        /// </summary>
        public GuiLanguageModel GuiLanguage
        {
            get
            {
                return _guiLanguage;
            }
            set
            {
                _guiLanguage = value;
                RaisePropertyChanged<GuiLanguageModel>(() => GuiLanguage);
            }
        }



        private WindowStyle _activeWindowStyle;


        private WindowState _activeWindowState;

        /// <summary>
        /// Gets or sets the window style.
        /// </summary>
        public WindowStyle ActiveWindowStyle
        {
            get
            {
                return _activeWindowStyle;
            }
            set
            {
                _activeWindowStyle = value;
                RaisePropertyChanged<WindowStyle>(() => ActiveWindowStyle);
            }
        }


        /// <summary>
        /// Gets or sets the window state.
        /// </summary>
        public WindowState ActiveWindowState
        {
            get
            {
                return _activeWindowState;
            }
            set
            {
                _activeWindowState = value;
                RaisePropertyChanged<WindowState>(() => ActiveWindowState);
            }
        }
        #endregion




        /// <summary>
        /// Constructor of class <see cref="SettingsGuiViewModel"/>.
        /// </summary>
        public SettingsGuiViewModel(IGuiNavigationService navigationService, IGuiDialogService dialogService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;

            ButtonNextCommand = new RelayCommand(ButtonNextCommandHandler);

            ToggleDarkModeCommand = new RelayCommand(ToggleDarkModeCommandHandler);
            ToggleWindowStyleCommand = new RelayCommand(ToggleWindowStyleCommandHandler);
            ToggleWindowStateCommand = new RelayCommand(ToggleWindowStateCommandHandler);


            JsonAppSettings = AppLoader.Instance.AppSettings;
            ToggleDarkModeCommandHandler();
            ToggleWindowStyleCommandHandler();
            ToggleWindowStateCommandHandler();

            InitSelectedGuiLanguage();
            GuiLanguage.PropertyChanged += GuiLanguage_PropertyChanged;

            // we want change log level immediately when setting change, so we need special handling
            // here
            JsonAppSettings.Logger.PropertyChanged += Logger_PropertyChanged;
        }



        /// <summary>
        /// Init the GUI language with the set value. If the set language is not found in the
        /// available language list, an error is logged and the selection stays unchanged.
        /// </summary>
        private void InitSelectedGuiLanguage()
        {
            var setLang = JsonAppSettings.ApplicationLanguage;

            var lang = GuiLanguage.AvailableLanguages.FirstOrDefault(x => x.LanguageType == setLang);

            if (lang == null)
            {
                _logger.Error($"Application error: Language '{setLang.ToString()}' not implemented in viewmodel");
                return;
            }

            GuiLanguage.SelectedLanguage = lang;
        }


        /// <summary>
        /// Command handler for the window navigation to settings section 2.
        /// </summary>
        private void ButtonNextCommandHandler()
        {
            _navigationService.NavigateTo(NavigationMainViewType.NavigationView, Items.Home.NavigationKey);
        }


        /// <summary>
        /// Command handler for toggle the dark mode.
        /// </summary>
        private void ToggleDarkModeCommandHandler()
        {
            var theme = _paletteHelper.GetTheme();

            IBaseTheme baseTheme = JsonAppSettings.UseDarkMode ? new MaterialDesignDarkTheme()
                : (IBaseTheme) new MaterialDesignLightTheme();
            theme.SetBaseTheme(baseTheme);
            _paletteHelper.SetTheme(theme);
        }


        /// <summary>
        /// Command handler for toggle the window style.
        /// </summary>
        private void ToggleWindowStyleCommandHandler()
        {
            ActiveWindowStyle = JsonAppSettings.ShowWindowTitleBar ? WindowStyle.SingleBorderWindow : WindowStyle.None;
        }


        /// <summary>
        /// Command handler for toggle the window state.
        /// </summary>
        private void ToggleWindowStateCommandHandler()
        {
            ActiveWindowState = JsonAppSettings.UseMaximizedWindow ? WindowState.Maximized : WindowState.Normal;
        }


        /// <summary>
        /// Handler for the property changed event of the object <see cref="GuiLanguage"/>.
        /// </summary>
        private void GuiLanguage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(GuiLanguageModel.SelectedLanguage))
            {
                return;
            }

            JsonAppSettings.ApplicationLanguage = GuiLanguage.SelectedLanguage.LanguageType;
            _dialogService.ShowInfoDialog(Properties.Resources.TxtDlgRestartAppForLanguage);
        }


        /// <summary>
        /// Log level changed handler
        /// </summary>
        private void Logger_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //
            // Change log level immediately when user change settings
            //
            if (e.PropertyName == PropertyNameHelper.GetPropertyName<Libraries.CIITerminal.Settings.Model.LoggerModel>(x => x.ApplicationLogLevel))
            {
                AppLogger.SetLogLevel(LogTargetType.Application, JsonAppSettings.Logger.ApplicationLogLevel, activateImmediatly: true);
            }
        }

    }
}
