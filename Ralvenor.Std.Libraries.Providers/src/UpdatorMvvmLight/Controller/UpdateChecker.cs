/*
 * Finds out whether the update server lists a different version of the running product, and
 * records the result in the shared UpdateData. CheckForUpdates builds the XML URL and the search
 * name. CheckForNewVersionOnServer loads the list, matches the name (retrying without the "(base)"
 * suffix) and fetches the change history. CompareVersions then refines UpdateAvailable, and
 * StoreTempFilePath sets DownloadFilePath.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.Controller
{
    /// <summary>
    /// Checker to find if there is a newer version of the application available on the server
    /// version info is gathered from server url using xml
    /// </summary>
    public class UpdateChecker
    {
        private UpdateData _data;
        public UpdateChecker(UpdateData data)
        {
            _data = data;
        }

        public bool CheckForUpdates(string productname, string version, string licfunctionality,
                                    string company = "")
        {
            // Dots become underscores only in the URL file name: product "My.App" gives
            // ...my_app.xml, while the search name below keeps "my.app".
            _data.ApplicationXmlUrl = UpdateData.ConstProductUpdateInfoUrl
                                      + productname.Replace(".", "_").ToLower()
                                      + ".xml";
            if (!string.IsNullOrEmpty(company))
            {
                // With version "1.2.0", licfunctionality "Pro" and company "co", this gives
                // "ralvenor_my.app_1.2.0_pro_co(base)"; without a company it gives
                // "ralvenor_my.app_1.2.0_pro".
                _data.ApplicationNameToSearchFor =
                    ("ralvenor_" + productname + "_" + version + "_" + licfunctionality + "_" + company + "(base)")
                        .ToLower();
            }
            else
            {
                _data.ApplicationNameToSearchFor =
                    ("ralvenor_" + productname + "_" + version + "_" + licfunctionality).ToLower();
            }


            // Throws when the server, the XML or a matching entry cannot be found. So this method
            // returns false only when the two versions compare equal.
            CheckForNewVersionOnServer();

            // CompareVersions reads CheckedVersion, and StoreTempFilePath reads the flag that
            // CompareVersions sets, so this order must be kept.
            _data.CheckedVersion = version;

            CompareVersions();

            StoreTempFilePath();

            return _data.UpdateAvailable;
        }

        /// <summary>
        /// Compares the version of the app with the last downloaded 
        /// </summary>
        private void CompareVersions()
        {
            if (!_data.UpdateAvailable) return;
            // System.Version needs two to four numeric parts, and other strings throw. For
            // example, "1.2.0" against "1.3.0" keeps the flag true, while "1.2.0" against "1.2.0"
            // clears it.
            var vOld = new Version(_data.CheckedVersion);
            var vNew = new Version(_data.NewVersion);
            _data.UpdateAvailable = vOld.CompareTo(vNew) != 0;
        }

        private void CheckForNewVersionOnServer()
        {
            _data.UpdateAvailable = false;
            try
            {
                var request = (HttpWebRequest) WebRequest.Create(_data.ApplicationXmlUrl);
                request.Timeout = 5000;
                using (var response = (HttpWebResponse) request.GetResponse())
                {
                    XDocument doc;
                    using (Stream streamIn = response.GetResponseStream())
                    {
                        doc = XDocument.Load(streamIn);
                    }

                    CheckElements(doc, _data.ApplicationNameToSearchFor);
                    if (!_data.UpdateAvailable)
                    {
                        // Only a name ending in "(base)" changes, so the second lookup runs only
                        // for company-specific names.
                        string nameWithoutBaseFlag = RemoveBaseFlag(_data.ApplicationNameToSearchFor);
                        if (nameWithoutBaseFlag != _data.ApplicationNameToSearchFor)
                        {
                            CheckElements(doc, nameWithoutBaseFlag);
                        }
                    }
                }
                if (!_data.UpdateAvailable)
                {
                    throw new ApplicationException("Definition for new Version: " + _data.ApplicationNameToSearchFor);
                }

                CheckForChangeHist();
            }
            catch
            {
                throw;
            }
        }

        private void CheckElements(XDocument doc, string productName)
        {
            // Names match case-insensitively. The root must be Products, and each Product checked
            // before a match needs a name attribute, or this throws. A matched entry also needs
            // updateurl, version and changehist.
            XElement product = doc.Element("Products").Descendants().FirstOrDefault(
                el => el.NodeType == System.Xml.XmlNodeType.Element
                      && el.Name == "Product"
                      && el.Attribute("name").Value.ToLower().Equals(productName.ToLower()));
            if (product != null)
            {
                _data.UpdateUri = new Uri(product.Attribute("updateurl").Value);
                _data.NewVersion = product.Attribute("version").Value;
                _data.ChangeHistFile = product.Attribute("changehist").Value;
            }

            // This is overwritten on every call, so when the fallback lookup runs, it alone
            // decides the result.
            _data.UpdateAvailable = product != null;
        }

        /// <summary>
        ///  Checks if there there is a change history file and copies text to update text area
        /// </summary>
        private void CheckForChangeHist()
        {
            try
            {
                if (!string.IsNullOrEmpty(_data.ChangeHistFile))
                {
                    string url = UpdateData.ConstProductUpdateInfoUrl + _data.ChangeHistFile;
                    // The download goes through a file in the update folder, which is deleted once
                    // read. Any failure is ignored and leaves ChangeHistoryText unchanged.
                    string path = Path.Combine(GetTempPath(), "changehistory.rtf");
                    using (var client = new WebClient())
                    {
                        client.DownloadFile(url, path);
                        using (var reader = new StreamReader(path))
                        {
                            _data.ChangeHistoryText = reader.ReadToEnd();
                        }
                    }

                    File.Delete(path); //No longer needed	
                }
            }
            catch (Exception )
            {
                //Do nothing.
            }
        }

        private string RemoveBaseFlag(string fullname)
        {
            if (!fullname.EndsWith("(base)")) return fullname;
            // For "..._co(base)" the split gives ["..._co", "base"]. Any other parenthesis makes
            // more parts, and the name is returned unchanged.
            string[] parts = fullname.Split(new[] {'(', ')'}, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2) return fullname;
            return parts[0];
        }

        #region "Using downloaded app"

        /// <summary>
        ///  After downloaded and an update found, it sets a path for the downloaded file
        /// </summary>
        private void StoreTempFilePath()
        {
            if (!_data.UpdateAvailable) return;
            //Save this delivered file into this temp path
            string fileName = Path.GetFileName(_data.UpdateUri.AbsolutePath);
            _data.DownloadFilePath = Path.Combine(GetTempPath(), fileName);
        }

        /// <summary>
        /// Enables file and folder path to be found.
        /// </summary>
        private string GetTempPath()
        {
            // This folder lies under the user's local application data and is created on first
            // use. Both the change-history file and the download path use it.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                       "ralvenor_updates");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        #endregion
    }
}
