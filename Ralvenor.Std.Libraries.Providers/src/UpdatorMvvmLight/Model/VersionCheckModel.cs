using GalaSoft.MvvmLight;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Model
{
    public class VersionCheckModel : ObservableObject
    {
        #region "Private members and methods"
        private string _currentVersion = "xx.xx.xxxxx";

        /// <summary>
        /// Current version, as a string
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                return _currentVersion;
            }
            set
            {
                Set(() => CurrentVersion, ref _currentVersion, value);
            }
        }

        private string _availableVersion = "xx.xx.xxxxx";
        /// <summary>
        /// Gets or sets Available version, as a string
        /// </summary>
        public string AvailableVersion
        {
            get
            {
                return _availableVersion;
            }
            set
            {
                Set(() => AvailableVersion, ref _availableVersion, value);
            }
        }

        private string _changeHistory = "xx.xx.xxxxx";
        /// <summary>
        /// Gets or sets Textual representaion of change histroy
        /// </summary>
        public string ChangeHistory
        {
            get
            {
                return _changeHistory;
            }
            set
            {
                Set(() => ChangeHistory, ref _changeHistory, value);
            }
        }

        private bool _canUpdate;
        /// <summary>
        /// Gets or sets a value indicating whether Indacation if an update should be performed
        /// </summary>
        public bool CanUpdate
        {
            get
            {
                return _canUpdate;
            }
            set
            {
                Set(() => CanUpdate, ref _canUpdate, value);
            }
        }
        #endregion
    }
}
