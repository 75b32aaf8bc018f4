/*
 * Code-behind of the update prompt: its buttons close the hosting window, with DialogResult true
 * for update and false for no update.
 */
using System.Windows;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.ViewModels;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Views
{

    /// <summary>
    /// Interaction logic for VersionCheckView.xaml
    /// </summary>
    public partial class VersionCheckView
    {
        public VersionCheckView()
        {
            Resources.Add("Locator", new ViewModelLocator());
            InitializeComponent();
        }

        private void Update_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when the view is not hosted directly in a Window.
            if (Parent is Window window)
            {
                window.DialogResult = true;
                window.Close();
            }
        }

        private void NoUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (Parent is Window window)
            {
                window.DialogResult = false;
                window.Close();
            }
        }
    }

}
