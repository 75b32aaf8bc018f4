namespace Ralvenor.CIITerminal.Helpers
{
    /// <summary>
    /// Navigation items of the main menu and of the home submenu, keyed by the AppConstants values.
    /// </summary>
    public class Items
    {
        public static readonly Items Home = new Items(AppConstants.NAV_MENU_ITEM_HOME);
        public static readonly Items Close = new Items(AppConstants.NAV_MENU_ITEM_CLOSE);
        public static readonly Items HomeConnect = new Items(AppConstants.NAV_SUBMENU_ITEM_HOME_CONNECT);
        public static readonly Items HomeDataLogger = new Items(AppConstants.NAV_SUBMENU_ITEM_HOME_DATALOGGER);

        public string NavigationKey { get; private set; }

        private Items(string navigationKey)
        {
            NavigationKey = navigationKey;
        }
    }
}
