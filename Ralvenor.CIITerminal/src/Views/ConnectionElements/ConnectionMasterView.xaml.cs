/*
 * Keeps a connection panel's meter list and background in step with shared state. The constructor
 * subscribes to the container's HomeConnectionViewModel connections-updated event and to
 * application settings changes, then sets the initial background. A connections update refreshes
 * the list's default collection view and keeps the selected position. A dark-mode change recolours
 * the main grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Ralvenor.CIITerminal.ViewModel;
using Ralvenor.Libraries.CIITerminal.Settings.SettingsDTO;
using Ralvenor.Libraries.Helpers;
using Ralvenor.CIITerminal.Controller;
using GalaSoft.MvvmLight.Ioc;

namespace Ralvenor.CIITerminal.Views.ConnectionElements
{
    /// <summary>
    /// Interaction logic for ConnectionMasterView.xaml
    /// </summary>
    public partial class ConnectionMasterView : UserControl
    {
        #region --- Ctor ---

        public ConnectionMasterView()
        {
            InitializeComponent();

            // SimpleIoc.Default returns the container's registered instance, so this handler sees
            // updates raised by that same shared view model.
            var vm = SimpleIoc.Default.GetInstance<HomeConnectionViewModel>();
            vm.OnConnectionsUpdated += VM_OnConnectionsUpdated;
            AppLoader.Instance.AppSettings.PropertyChanged += AppSettings_PropertyChanged;

            this.UpdateBackgroundColor();
        }

        /// <summary>
        /// Refreshing the view can clear the selection, so the index is saved and put back: index 2
        /// stays 2, while -1 (no selection) is left as is.
        /// </summary>
        private void VM_OnConnectionsUpdated(object sender, EventArgs e)
        {
            // Save list selection
            int selectedId = this.ListViewForMeters.SelectedIndex;
            // Refresh ListView
            CollectionViewSource.GetDefaultView(this.ListViewForMeters.ItemsSource).Refresh();
            // Restore list selection
            if(selectedId >= 0)
            {
                this.ListViewForMeters.SelectedIndex = selectedId;
            }
        }

        private void AppSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The name is derived from the UseDarkMode expression, so changes to any other setting
            // are ignored.
            if (e.PropertyName == PropertyNameHelper.GetPropertyName<ApplicationSettings>(x => x.UseDarkMode))
            {
                this.UpdateBackgroundColor();
            }
        }
        #endregion

        #region --- Private methods ---

        private void UpdateBackgroundColor()
        {
            // Dark mode true gives DimGray, false gives LightGray.
            this.MainGrid.Background = AppLoader.Instance.AppSettings.UseDarkMode ? Brushes.DimGray : Brushes.LightGray;
        }
        #endregion
    }
}
