/*
 * Applies the culture from the app loader before the window's XAML loads, lets the window be
 * dragged by a left click, and toggles which menu button is shown; when the view model raises a
 * navigation event while the menu is open, a simulated close-button click closes it.
 */
using System;

namespace Ralvenor.CIITerminal
{
    public partial class MainWindow : System.Windows.Window
    {
        public MainWindow()
        {
            // Runs before InitializeComponent so resource lookups made while loading the XAML
            // already use the chosen culture.
            SetApplicationLanguage();

            InitializeComponent();

            Ralvenor.CIITerminal.ViewModel.MainViewModel.OnNavigationEvent += MainViewModel_OnNavigationEvent;
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // DragMove needs the left button held down, which holds inside this handler.
            DragMove();
        }

        private void ButtonOpenMenu_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ButtonOpenMenu.Visibility = System.Windows.Visibility.Collapsed;
            ButtonCloseMenu.Visibility = System.Windows.Visibility.Visible;
        }

        private void ButtonCloseMenu_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ButtonOpenMenu.Visibility = System.Windows.Visibility.Visible;
            ButtonCloseMenu.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void MainViewModel_OnNavigationEvent(object sender, EventArgs e)
        {
            if (ButtonCloseMenu.Visibility == System.Windows.Visibility.Visible)
            {
                // Raising ClickEvent runs ButtonCloseMenu_Click and any other Click handlers, so
                // navigation closes the menu the same way a user click does.
                ButtonCloseMenu.RaiseEvent(new System.Windows.RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            }
        }

        private static void SetApplicationLanguage()
        {
            string culture =
                Ralvenor.CIITerminal.Controller.AppLoader.Instance.GetCurrentCultureDescriptor();

            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            // The generated resource accessors then use this culture whatever the calling thread's
            // culture is.
            Properties.Resources.Culture = new System.Globalization.CultureInfo(culture);
        }
    }
}
