/*
 * Lazily creates a single saver whose Save writes the application settings through the settings
 * handler's singleton. A failed save is logged as a warning with the handler's error message and
 * is not thrown, so callers cannot tell whether it succeeded.
 */
using Ralvenor.Libraries.CIITerminal.Settings;
using NLog;

namespace Ralvenor.CIITerminal.Controller
{
    public class AppSaver
    {
        private static AppSaver _instance = null;
        private static readonly object _lockobj = new object();
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        //---- Create instance -----
        public static AppSaver Instance
        {
            get
            {
                lock (_lockobj)
                {
                    if (_instance == null)
                        _instance = new AppSaver();

                    return _instance;
                }
            }
        }

        private AppSaver()
        {
        }

        public void Save()
        {
            //---- save application settings ----
            string errMsg = string.Empty;
            // The handler reports failure by returning false and filling errMsg through the ref
            // argument.
            if (!CIITerminalSettingsHandler.Instance.Save(ref errMsg))
            {
                _logger.Warn("Could not save application settings to JSON file! Error: " + errMsg);
            }
        }
    }
}
