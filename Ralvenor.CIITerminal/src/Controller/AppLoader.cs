/*
 * Lazily creates a process-wide singleton whose constructor initializes CIITerminalSettingsHandler
 * from the application's Settings directory, loads the JSON settings and checks them for
 * migration. It then exposes the application and terminal settings and maps the configured
 * language to a culture name.
 */
using Ralvenor.Libraries.CIITerminal.Settings;
using Ralvenor.Libraries.CIITerminal.Settings.SettingsDTO;
using Ralvenor.Libraries.Helpers;
using NLog;
using Ralvenor.CIITerminal.Properties;

namespace Ralvenor.CIITerminal.Controller
{
    public class AppLoader
    {
        #region Fields

        private static AppLoader _instance = null;
        private static readonly object _lockobj = new object();
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Properties

        public static AppLoader Instance
        {
            get
            {
                lock (_lockobj)
                {
                    if (_instance == null)
                    {
                        _instance = new AppLoader();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Both properties call GetSettings on every access rather than caching the result.
        /// </summary>
        public ApplicationSettings AppSettings => CIITerminalSettingsHandler.Instance.GetSettings().AppSettings;
        public CIITerminalSettings TerminalSettings => CIITerminalSettingsHandler.Instance.GetSettings().CIITerminalSettings;

        #endregion

        #region Constructors

        private AppLoader()
        {
            Init();
        }

        #endregion

        #region Methods
        
        public string GetCurrentCultureDescriptor()
        {
            var language = AppSettings.ApplicationLanguage;

            // ENG maps to "en" and DE to "de"; any other value is logged as an error and falls
            // back to "en".
            switch (language)
            {
                case LanguageType.English:
                    return "en";
                case LanguageType.German:
                    return "de";
            }

            _logger.Error(string.Format(Resources.TxtErrorLanguageMissing, language.ToString()));

            return "en";
        }
        #endregion

        #region Additional Methods

        private void Init()
        {
            try
            {
                string loadError = string.Empty;
                var path = AppDirectory.Instance.GetApplicationDirectory("Settings");
                CIITerminalSettingsHandler.Instance.Init(path);
                
                // Load reports failure through its return value and the ref message, not through
                // an exception; the migration check runs whether or not loading succeeded.
                var result = CIITerminalSettingsHandler.Instance.Load(ref loadError);
                CIITerminalSettingsHandler.Instance.CheckForMigration();

                if (!result)
                {
                    _logger.Warn(string.Format(Resources.TxtErrorLoadingJsonSettings, loadError));
                }
            }
            catch (System.Exception e)
            {
                // Exceptions are only logged, so the singleton is still created and the properties
                // use whatever the handler then holds.
                _logger.Error(e);
            }
        }

        #endregion
    }
}
