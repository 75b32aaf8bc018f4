namespace Ralvenor.CIITerminal.Helpers
{
    /// <summary>
    /// Contains the different views for navigation in the left hand navigation menu
    /// </summary>
    public enum NavigationMainViewType
    {
        HomeView = 0,
        SettingsView = 1,
        NavigationView = 2
    }
}
