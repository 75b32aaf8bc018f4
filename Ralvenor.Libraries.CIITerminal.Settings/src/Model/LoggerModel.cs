/*
 * Log levels for the application view and the text log file, each announced through
 * PropertyChanged only when the value actually changes. StringEnumConverter writes both to JSON as
 * enum member names, so saved files hold names rather than numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
    public class LoggerModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        LogLevelType _textFileLogLevel = LogLevelType.Info;
        /// <summary>
        /// The text file log starts at Info, while the application level starts at the enum's
        /// default value.
        /// </summary>
        LogLevelType _applicationLogLevel;

        [JsonConverter(typeof(StringEnumConverter))]
        public LogLevelType ApplicationLogLevel
        {
            get => _applicationLogLevel;
            set
            {
                if (value != _applicationLogLevel)
                {
                    _applicationLogLevel = value;
                    NotifyPropertyChanged(nameof(ApplicationLogLevel));
                }
            }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public LogLevelType TextFileLogLevel
        {
            get => _textFileLogLevel;
            set
            {
                if (value != _textFileLogLevel)
                {
                    _textFileLogLevel = value;
                    NotifyPropertyChanged(nameof(TextFileLogLevel));
                }
            }
        }
    }
}
