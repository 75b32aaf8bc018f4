using System;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Controller
{
    /// <summary>
    /// Container class for the complete update process - used at all stages
    /// </summary>
    public class UpdateData
    {
        //Check for a newer version - info comes from an xml file 
        public const string ConstProductUpdateInfoUrl = "https://updates.example/uploads/media/updates/";

        #region "Version Meta Data"

        private string _strApplicationXmlUrl = string.Empty;
        /// <summary>
        /// Gets or sets Url of Xml file containing download information for all applications as a set
        /// applies to SOFTWARE LICENSING
        /// </summary>
        public string ApplicationXmlUrl
        {
            get
            {
                return _strApplicationXmlUrl;
            }
            set
            {
                _strApplicationXmlUrl = value;
            }
        }


        private string _strApplicationNameToSearchFor = string.Empty;
        /// <summary>
        /// Gets or sets Combination - in the form [ralvenor]_[productname]_[version]_[licfunctionality]_[company];
        /// </summary>
        public string ApplicationNameToSearchFor
        {
            get
            {
                return _strApplicationNameToSearchFor;
            }
            set
            {
                _strApplicationNameToSearchFor = value;
            }
        }


        private string _strCheckedVersion = string.Empty;
        /// <summary>
        /// Gets or sets Version of currently running app - this is passed from the main program, not from the running app !!
        /// </summary>
        public string CheckedVersion
        {
            get
            {
                return _strCheckedVersion;
            }
            set
            {
                _strCheckedVersion = value;
            }
        }


        private string _strNewVersion = string.Empty;
        /// <summary>
        /// Gets or sets Version of new file on the server
        /// </summary>
        public string NewVersion
        {
            get
            {
                return _strNewVersion;
            }
            set
            {
                _strNewVersion = value;
            }
        }


        private Uri _urlUpdateUri;
        /// <summary>
        /// Gets or sets Uri to new file on the server to download
        /// </summary>
        public Uri UpdateUri
        {
            get
            {
                return _urlUpdateUri;
            }
            set
            {
                _urlUpdateUri = value;
            }
        }


        private string _strDownloadFilePath = string.Empty;
        /// <summary>
        /// Gets or sets Path to local download file
        /// </summary>
        public string DownloadFilePath
        {
            get
            {
                return _strDownloadFilePath;
            }
            set
            {
                _strDownloadFilePath = value;
            }
        }

        private string _changeHistFile = string.Empty;
        public string ChangeHistFile
        {
            get
            {
                return _changeHistFile;
            }
            set
            {
                _changeHistFile = value;
            }
        }

        private string _changehisttext = string.Empty;
        public string ChangeHistoryText
        {
            get
            {
                return _changehisttext;
            }
            set
            {
                _changehisttext = value;
            }
        }

        #endregion

        #region "Update process status indicators"


        private bool _boolUpdateAvailable;
        /// <summary>
        /// Gets or sets True if there is an update - Works throughout
        /// </summary>
        public bool UpdateAvailable
        {
            get
            {
                return _boolUpdateAvailable;
            }
            set
            {
                _boolUpdateAvailable = value;
            }
        }


        private bool _downloadCanceled;

        public bool DownloadWasCancelled
        {
            get
            {
                return _downloadCanceled;
            }
            set
            {
                _downloadCanceled = value;
            }
        }


        #endregion
    }
}
