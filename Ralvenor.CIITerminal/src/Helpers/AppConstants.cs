/*
 * Holds string constants shared across the application: the default log sender, identifiers for
 * main menu and submenu navigation items, the NLog target names looked up by AppLogger, and
 * identifiers for the connection wizard choices. Renaming a log target constant means the matching
 * target in the NLog configuration must be renamed as well.
 */
namespace Ralvenor.CIITerminal.Helpers
{
    public static class AppConstants
    {
        public const string DEFAULT_LOG_SENDER = "App";

        //---- Main menu navigation ----
        public const string NAV_MENU_ITEM_HOME = "ItemHome";
        public const string NAV_MENU_ITEM_LOGDATA = "ItemLogData";
        public const string NAV_MENU_ITEM_SETTINGS = "ItemSettings";
        public const string NAV_MENU_ITEM_ABOUT = "ItemAbout";
        public const string NAV_MENU_ITEM_CLOSE = "ItemClose";

        //---- Submenu navigation ----
        public const string NAV_SUBMENU_ITEM_GUI_SETTINGS = "MenuItemGuiSettings";
        public const string NAV_SUBMENU_ITEM_CONNECTION_SETTINGS = "MenuItemConnectionSettings";
        public const string NAV_SUBMENU_ITEM_HOME_CONNECT = "MenuItemHomeConnect";
        public const string NAV_SUBMENU_ITEM_HOME_DATALOGGER = "MenuItemHomeDatalogger";

        //---- Logging targets ----
        public const string LOG_TARGET_TEXTFILE = "logtarget_textfile";
        public const string LOG_TARGET_APPLICATION = "logtarget_application";
        public const string LOG_TARGET_EXCEPTIONFILE = "logtarget_exceptionfile";

        /// <summary>
        /// These identify the connection method the wizard offers: optical head, wired M-Bus, or
        /// MQTT interface.
        /// </summary>
        public const string WIZZARD_CONNECT_OVER_OPTICAL_HEAD = "ConnectByOpticalHead";
        public const string WIZZARD_CONNECT_OVER_MBUS = "ConnectByWiredMbus";
        public const string WIZZARD_CONNECT_OVER_MQTT_INTF = "ConnectByMqttIntf";
    }
}
