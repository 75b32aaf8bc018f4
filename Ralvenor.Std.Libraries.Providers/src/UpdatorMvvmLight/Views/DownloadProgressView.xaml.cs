/*
 * Hosts the download progress view. It starts the view model's download shortly after loading,
 * then closes the parent window when the download reports that it has finished.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.ViewModels;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Views
{
    /// <summary>
    /// Interaction logic for DownloadProgressView.xaml
    /// </summary>
    public partial class DownloadProgressView
    {
        public DownloadProgressView()
        {
            // Added before InitializeComponent, so the resource already exists when the XAML
            // loads.
            Resources.Add("Locator", new ViewModelLocator());
            InitializeComponent();
            (DataContext as DownloadProgressViewModel).DownloadFinished += VmOnDownloadFinished;
        }

        /// <summary>
        /// The event may arrive from the background download task. So the handler detaches itself
        /// and closes the window on the UI thread.
        /// </summary>
        void VmOnDownloadFinished(object sender, bool completed)
        {
            ((DownloadProgressViewModel)sender).DownloadFinished -= VmOnDownloadFinished;
            Application.Current.Dispatcher.Invoke(() =>
            {
                var window = Parent as Window;
                if (window != null)
                {
                    SetDialogResult(completed, window);
                    window.Close();
                }
            });
        }

        static void SetDialogResult(bool completed, Window window)
        {
            try
            {
                // Setting DialogResult throws when the window was not shown as a dialog; the catch
                // lets Close still run.
                window.DialogResult = !completed;
            }
            catch (Exception )
            {
                //happens! 
            }
        }

        private void DownloadProgressView_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as DownloadProgressViewModel;
            // RunDownload runs on a thread-pool task one second after loading.
            Task.Delay(1000).ContinueWith(t =>
            {
                vm?.RunDownload();
            });


        }
    }
}
