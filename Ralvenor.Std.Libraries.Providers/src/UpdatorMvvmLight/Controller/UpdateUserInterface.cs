using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.ViewModels;
using Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Views;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Controller
{
    /// <summary>
    /// UI to support the updating workflow - user is asked
    /// if they wish an update, and is presented with a dialog for this 
    /// containing textual description of the new features of the new version
    /// version info is gathered from server url using xml
    /// </summary>
    public class UpdateUserInterface
    {
        private readonly UpdateData _data;
        public UpdateUserInterface(UpdateData data)
        {
            _data = data;
        }

        public UserControl GetVersionCheckUserControl()
        {
            var uc = new VersionCheckView();
            var dataContext = SimpleIoc.Default.GetInstance<VersionCheckViewModel>();
            dataContext.Model.CurrentVersion = _data.CheckedVersion;
            dataContext.Model.AvailableVersion = _data.NewVersion;
            dataContext.Model.CanUpdate = _data.UpdateAvailable;
            dataContext.Model.ChangeHistory = _data.UpdateAvailable ? _data.ChangeHistoryText : "No updates available";

            return uc;
        }

        /// <summary>
        /// Activate the nice usercontrol to have a nice visual effect
        /// </summary>
        public UserControl GetDownloadProgressUserControl(UpdateDownloader downloader)
        {
            var uc = new DownloadProgressView();
            var datacontext = SimpleIoc.Default.GetInstance<DownloadProgressViewModel>();
            datacontext.Model.CopyUrl = _data.DownloadFilePath;
            datacontext.Downloader = downloader;
            return uc;
        }
    }
}
