/*
 * Holds the window, theme, language and logging preferences of the application and reports each
 * change through PropertyChanged so bound views can refresh. Only UseDarkMode checks for an
 * unchanged value first. The other setters raise the event on every assignment, even when the
 * value is the same. Log levels live in a nested LoggerModel, and changes to them are raised on
 * that object, not here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.Libraries.CIITerminal.Settings.SettingsDTO
{
    public class ApplicationSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _useDarkMode;
        private bool _useMaximizedWindow;
        /// <summary>
        /// The title bar and logger auto-scroll start enabled, while dark mode and the maximized
        /// window start off.
        /// </summary>
        private bool _showWindowTitleBar = true;
        private bool _loggerViewAutoScrollEnabled = true;
        private Model.LoggerModel _logger = new Model.LoggerModel();
        private LanguageType _applicationLanguage;

        public bool UseDarkMode
        {
            get { return _useDarkMode; }
            set
            {
                if (value != _useDarkMode) 
                {
                    _useDarkMode = value;
                    NotifyPropertyChanged(nameof(UseDarkMode));
                }
            }
        }

        public bool ShowWindowTitleBar
        {
            get { return _showWindowTitleBar; }
            set
            { 
                _showWindowTitleBar = value;
                NotifyPropertyChanged(nameof(ShowWindowTitleBar));
            }
        }

        public bool UseMaximizedWindow
        {
            get { return _useMaximizedWindow; }
            set
            {
                _useMaximizedWindow = value;
                NotifyPropertyChanged(nameof(UseMaximizedWindow));
            }
        }

        public bool LoggerViewAutoScrollEnabled
        {
            get { return _loggerViewAutoScrollEnabled; }
            set
            {
                _loggerViewAutoScrollEnabled = value;
                NotifyPropertyChanged(nameof(LoggerViewAutoScrollEnabled));
            }
        }

        /// <summary>
        /// Application language to be used in texts
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public LanguageType ApplicationLanguage
        {
            get => _applicationLanguage; set
            {
                // This is raised on every assignment. Because the property uses
                // StringEnumConverter, the language is saved in JSON by member name rather than by
                // number.
                _applicationLanguage = value;
                NotifyPropertyChanged(nameof(ApplicationLanguage));
            }
        }

        public Model.LoggerModel Logger
        {
            get { return _logger; }
            set
            {
                // Replacing the whole LoggerModel raises Logger here, but later edits to its log
                // levels are raised only on the new instance's own event.
                _logger = value;
                NotifyPropertyChanged(nameof(Logger));
            }
        }
    }
}
