/*
 * View model for a version-check dialog built on Caliburn.Micro's Screen. The caller sets the
 * current and new version texts and a comparison result, and the view follows them through
 * property-change notifications. UpdateExecute and CancelExecute close the screen with true or
 * false, which the opener receives as the dialog result.
 */
using Caliburn.Micro;
using Ralvenor.Std.Libraries.Providers.Updator.Properties;

namespace Ralvenor.Std.Libraries.Providers.Updator.ViewModels
{
    public class VersionCheckViewModel : Screen
    {
        private int _versionCompareResult;
        private string _currentVersionInfo;
        private string _newVersionInfo;
        private string _changedText;

        public VersionCheckViewModel()
        {
            this.DisplayName = Resources.CaptionVersionCheckError;
        }

        #region Properties

        public int VersionCompareResult {
            get => _versionCompareResult;
            set {
                _versionCompareResult = value;
                NotifyOfPropertyChange(() => VersionCompareResult);

                // Only a negative result sets ChangedText. Zero or a positive value leaves any
                // earlier text as it was.
                if (this.VersionCompareResult < 0) {
                    this.ChangedText = Resources.TextNewVersionAvailable;
                }
            }
        }

        public string CurrentVersionInfo {
            get => _currentVersionInfo;
            set {
                _currentVersionInfo = value;
                NotifyOfPropertyChange(() => CurrentVersionInfo);
            }
        }
        public string NewVersionInfo {
            get => _newVersionInfo;
            set {
                _newVersionInfo = value;
                NotifyOfPropertyChange(() => NewVersionInfo);
            }
        }
        public string ChangedText {
            get => _changedText;
            set {
                _changedText = value;
                NotifyOfPropertyChange(() => ChangedText);
            }
        }
        #endregion

        #region Methods
        public void UpdateExecute()
        {
            TryClose(true);
        }

        /// <summary>
        /// Caliburn.Micro's Can-prefixed guard for UpdateExecute, true only when the comparison
        /// result is negative.
        /// </summary>
        public bool CanUpdateExecute => VersionCompareResult < 0;

        public void CancelExecute()
        {
            TryClose(false);
        }

        #endregion
    }
}
