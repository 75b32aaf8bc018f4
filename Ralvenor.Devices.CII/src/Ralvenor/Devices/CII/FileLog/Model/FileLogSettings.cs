/*
 * Settings for CSV logging: target directory and file size limit in megabytes.
 */
namespace Ralvenor.Devices.CII.FileLog.Model
{
    public class FileLogSettings
    {
        public bool IsEnabled { get; set; }

        public string FilePath { get; set; }

        public int MaxFileSizeMB { get; set; }
    }
}
