/*
 * Shows the progress of a download. RunDownload subscribes to the downloader's progress and
 * completion events, awaits the download, and unsubscribes in finally, so repeated runs don't
 * stack handlers. Progress numbers flow into Model.ProgressValue, and completion is passed on
 * through DownloadFinished. Downloader must be set before RunDownload or the cancel command runs.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Controller;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Model;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.ViewModels
{
    public class DownloadProgressViewModel : ViewModelBase
    {
        public event EventHandler<bool> DownloadFinished;
        public ICommand CancelClickedCommand { get; private set; }
        public UpdateDownloader Downloader { get; internal set; }

        /// <summary>
        /// Set by the cancel command and cleared by RunDownload on every path.
        /// </summary>
        private bool cancelClicked;

        public DownloadProgressModel Model
        {
            get => model;
            set
            {
                this.model = value;
                // Bindings to Model's members refresh when the whole model is replaced.
                RaisePropertyChanged(() => this.Model);
            }
        }

        private DownloadProgressModel model = new DownloadProgressModel();


        public DownloadProgressViewModel()
        {
            CancelClickedCommand = new RelayCommand(OnCancelClicked);
        }

        public async void RunDownload()
        {
            try
            {
                // A cancel that comes before the download starts ends the run at once and reports
                // true.
                if (cancelClicked)
                {
                    cancelClicked = false;
                    DownloadFinished?.Invoke(this, true);
                    return;
                }

                Downloader.DownloadProgressChanged += OnDownloaderProgressChanged;
                Downloader.DownloadCompleted += OnDownloaderDownloadCompleted;
                await Downloader.Download();
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception)
            {
            }
            finally
            {
                cancelClicked = false;
                Downloader.DownloadProgressChanged -= OnDownloaderProgressChanged;
                Downloader.DownloadCompleted -= OnDownloaderDownloadCompleted;
            }
        }

        /// <summary>
        /// The downloader's bool is passed on unchanged.
        /// </summary>
        private void OnDownloaderDownloadCompleted(object sender, bool e)
            => DownloadFinished?.Invoke(this, e);

        private void OnDownloaderProgressChanged(object sender, int e)
            => this.Model.ProgressValue = e;

        private void OnCancelClicked()
        {
            cancelClicked = true;
            Downloader.CancelDownload();
        }
    }
}
