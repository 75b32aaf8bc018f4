/*
 * When loaded, the settings view sets up its one GUI-settings submenu entry, keyed by the
 * element's own name and targeting the settings view. It then has the content panel's view model
 * show its current view.
 */
using System.Windows;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Properties;
using Ralvenor.CIITerminal.ViewModel;

namespace Ralvenor.CIITerminal.Views
{
    /// <summary>
    /// Interaktionslogik für SettingsMainView.xaml
    /// </summary>
    public partial class SettingsMainView
    {
        #region --- Ctor ---

        public SettingsMainView()
        {
            InitializeComponent();

            // The submenu setup and navigation read the DataContexts as they are when Loaded
            // fires.
            this.Loaded += SettingsMainView_Loaded;
        }

        private void SettingsMainView_Loaded(object sender, RoutedEventArgs e)
        {
            (MenuItemGuiSettings.DataContext as SubMenuEntryViewModel).InitValues(
                nameof(MenuItemGuiSettings),
                Properties.Resources.TxtSubMenuGuiSettings,
                "monitoredit",
                NavigationMainViewType.SettingsView);
            (ContentDockPanel.DataContext as SettingsMainViewModel).NavigateToCurrentView();
        }

        #endregion
    }
}
