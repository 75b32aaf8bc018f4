using GalaSoft.MvvmLight;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Model
{
    public class DownloadProgressModel : ObservableObject
    {
        private string _copyUrl = "c:\\temp\\converter.exe";

        /// <summary>
        /// Gets or Sets URL string to download (Private)
        /// </summary>
        public string CopyUrl
        {
            get
            {
                return _copyUrl;
            }
            set
            {
                Set(() => CopyUrl, ref _copyUrl, value);
            }
        }

        private double _progressValue;
        /// <summary>
        /// Gets or sets Value which indicates progress
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return _progressValue;
            }
            set
            {
                Set(() => ProgressValue, ref _progressValue, value);
            }
        }
    }
}
