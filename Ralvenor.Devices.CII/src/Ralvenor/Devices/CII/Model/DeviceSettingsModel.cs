/*
 * Carries device settings: file-logging options and the data profiles folder path.
 */
using Ralvenor.Devices.CII.FileLog.Model;

namespace Ralvenor.Devices.CII.Model
{
    public class DeviceSettingsModel
    {
        public FileLogSettings LogSettings { get; set; }

        public string DataProfilesPath { get; set; }
    }
}
