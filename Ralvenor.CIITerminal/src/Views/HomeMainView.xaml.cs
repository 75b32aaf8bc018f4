/*
 * Once the home view loads, it fills the connect and datalogger submenu entry view models. Each
 * gets a key, a localized caption, a string id and the home navigation target. It then asks the
 * content panel's view model to show its current view.
 */
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Properties;
using Ralvenor.CIITerminal.ViewModel;

namespace Ralvenor.CIITerminal.Views
{
    /// <summary>
    /// Interaktionslogik für HomeMainView.xaml
    /// </summary>
    public partial class HomeMainView
    {
        #region --- Ctor ---

        public HomeMainView()
        {
            InitializeComponent();
            // Loaded can fire again when the control re-enters the visual tree, which reruns
            // InitValues and the navigation.
            Loaded += HomeMainView_Loaded;
        }

        /// <summary>
        /// Each as-cast gives null for another DataContext type, making the following call throw.
        /// </summary>
        private void HomeMainView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            (MenuItemConnect.DataContext as SubMenuEntryViewModel).InitValues(
                "MenuItemHomeConnect",
                Properties.Resources.TxtHomeSubMenuConnect,
                "cabledata",
                NavigationMainViewType.HomeView);
            (MenuItemDatalogger.DataContext as SubMenuEntryViewModel).InitValues(
                "MenuItemHomeDatalogger",
                Properties.Resources.TxtHomeSubMenuDatalogger,
                "gauge",
                NavigationMainViewType.HomeView);

            (ContentDockPanel.DataContext as HomeMainViewModel).NavigateToCurrentView();
        }

        #endregion
    }
}
