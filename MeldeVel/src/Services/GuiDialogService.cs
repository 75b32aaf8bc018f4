/*
 * Shows dialogs as plain WPF windows built in code. Every public method except ShowInfoDialog goes
 * through ShowDialog, which runs on the UI thread through Dispatcher.Invoke and puts the given
 * content above a Close button. The exception and troubleshooting dialogs are modal, so their
 * callers wait until the user closes them. The web request dialog is modeless and reports its
 * outcome later through OnWebserviceDialogClosed. ShowInfoDialog uses a message box and calls its
 * callback afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using MeldeVel.Dialog;
using MeldeVel.Model;
using MeldeVel.Properties;
using MeldeVel.Services.Interfaces;
using MeldeVel.ViewModel;
using Ralvenor.Std.Libraries.Providers.Registration.Model;

namespace MeldeVel.Services
{
    /// <summary>
    /// Shows the tool's dialogs as windows over the main window.
    /// </summary>
    public class GuiDialogService : IGuiDialogService
    {
        public event EventHandler<bool> OnWebserviceDialogClosed;

        public void ShowExceptionDialog(Exception exceptionToShow)
        {
            ShowDialog(Resources.TxtDlgExErrorOccured, () => new ExceptionDialog(exceptionToShow));
        }

        public void ShowExceptionDialog(string exceptionMessage)
        {
            ShowDialog(Resources.TxtDlgExErrorOccured, () => new ExceptionDialog(exceptionMessage));
        }

        public void ShowInfoDialog(string message, Action onClosed)
        {
            // Invoke blocks until MessageBox.Show returns, so onClosed runs only after the box is
            // dismissed, on the calling thread; a null onClosed is skipped.
            Application.Current.Dispatcher.Invoke(() => MessageBox.Show(message, Resources.TxtApplicationTitle));
            onClosed?.Invoke();
        }

        public void ShowTroubleshootingDialog(string applicationName, string requestCode, string registrationProcessVersion, int maxNumberOfRegistrations, AddressDataModel addressData)
        {
            // The string.Empty entries become blank lines, and null address fields come out as
            // empty text; for example, Zipcode 12345 with a null City gives "12345 ".
            string text = string.Join(Environment.NewLine,
                Resources.TxtTroubleshootingMainText,
                string.Empty,
                applicationName,
                Resources.TxtMailRequestBodyCode + requestCode,
                Resources.TxtMailRequestBodyVersion + registrationProcessVersion,
                Resources.TxtMailRequestBodyNofLicenses + maxNumberOfRegistrations,
                addressData.Company,
                addressData.Firstname + " " + addressData.Lastname,
                addressData.Street,
                addressData.Zipcode + " " + addressData.City,
                addressData.Country,
                addressData.Phonenumber,
                addressData.Email,
                string.Empty,
                Resources.TxtTroubleshootingContactAddress,
                Resources.TxtRalvenorContactAddress);
            ShowDialog(Resources.TxtTroubleshootingTitle, () => new TextBox { Text = text, IsReadOnly = true, TextWrapping = TextWrapping.Wrap, MinWidth = 400 });
        }

        public void ShowWebrequestDialog(RalvenorWebApiRequestData webrequestData)
        {
            // SimpleIoc hands out the container's shared instance, so InitDialog loads this
            // request's data into it before use.
            var viewModel = SimpleIoc.Default.GetInstance<WebrequestDialogViewModel>();
            viewModel.InitDialog(webrequestData);
            viewModel.StartWebrequest();
            // The view model itself becomes the window content. Passing onClosed selects the
            // modeless path, and IsRegistrationPassed is read only when the window closes.
            ShowDialog(Resources.TxtDlgRegistrationIsRunning, () => viewModel,
                () => OnWebserviceDialogClosed?.Invoke(this, viewModel.IsRegistrationPassed));
        }

        /// <summary>
        /// Shows a modal window, or, with onClosed, a window that returns at once and calls onClosed when the user closes it.
        /// </summary>
        private static void ShowDialog(string title, Func<object> createContent, Action onClosed = null)
        {
            // Invoke blocks the caller until the lambda returns: for modal dialogs that is after
            // the window closes, for modeless ones right after Show.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var content = new DockPanel { Margin = new Thickness(16) };
                // Added before the content and docked to the bottom, so the content, as the last
                // child, fills the rest of the DockPanel; IsCancel makes Esc trigger this button.
                var closeButton = new Button { Content = Resources.TxtDlgClose, IsCancel = true, MinWidth = 80, Margin = new Thickness(0, 12, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
                DockPanel.SetDock(closeButton, Dock.Bottom);
                content.Children.Add(closeButton);
                content.Children.Add(new ContentControl { Content = createContent() });
                var window = new Window
                {
                    Title = title,
                    Content = content,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    ResizeMode = ResizeMode.NoResize
                };
                // WPF rejects an owner window that has not been shown, so only a loaded main
                // window becomes owner; without one, CenterOwner has nothing to center on.
                if (Application.Current.MainWindow?.IsLoaded == true)
                {
                    window.Owner = Application.Current.MainWindow;
                }
                if (onClosed == null)
                {
                    window.ShowDialog();
                    return;
                }
                window.Closed += (sender, args) => onClosed();
                window.Show();
            });
        }
    }
}
