/*
 * Appends decoded CII messages as semicolon-separated lines to one CSV file per data profile, and
 * renames a file once it reaches the configured size. Write finds or creates the cached target for
 * the message's profile, rotates the file if needed, then appends, so after a rotation the next
 * append starts a new file with a header. Targets stay in memory for the logger's lifetime, looked
 * up by profile Guid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralvenor.Devices.CII.DataProfile.Model;
using Ralvenor.Devices.CII.Dlms;
using Ralvenor.Devices.CII.FileLog.Model;
using static Ralvenor.Libraries.Helpers.ExtensionMethods;

namespace CsvFileLogging
{
    internal class CsvFileLogger
    {
        private const string Separator = ";";
        private const string CaptionCsvWriter = "CsvWrt";
        private readonly List<CsvFileTarget> _logEntries = new List<CsvFileTarget>();

        internal FileLogSettings Settings { get; private set; }

        //static after this line
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public CsvFileLogger(FileLogSettings settings)
        {
            Settings = settings;
        }

        internal void Write(CiiMessage message)
        {
            var currentLogEntry = GetCurrentLogEntry(message);
            // Runs before the append, so the check sees the file as it was before this message; a
            // file can pass the limit by one line.
            RenameIfSizeExceeded(currentLogEntry);
            SaveFile(message, currentLogEntry);
        }

        private void SaveFile(CiiMessage message, CsvFileTarget currentLogEntry)
        {
            var stringData = new List<string>();
            // Read from disk on every save, not taken from the cache, so after a rename or delete
            // the header is written again at the top of the new file.
            currentLogEntry.HeaderWritten = File.Exists(currentLogEntry.FilePath);

            if (!currentLogEntry.HeaderWritten)
            {
                stringData.Add(currentLogEntry.Header);
                currentLogEntry.HeaderWritten = true;
            }
            stringData.Add(message.ToCsvData(false, Separator));

            CreateDirectoryIfNotExisting();
            File.AppendAllLines(currentLogEntry.FilePath, stringData);
        }

        private void CreateDirectoryIfNotExisting()
        {
            if (!Directory.Exists(Settings.FilePath))
            {
                Directory.CreateDirectory(Settings.FilePath);
            }
        }



        private CsvFileTarget GetCurrentLogEntry(CiiMessage message)
        {
            // The header comes only from the first message seen for a profile.
            var logEntry = _logEntries.FirstOrDefault(q => q.ProfileGuid.Equals(message.DataProfile.Guid));
            if (logEntry != null)
            {
                return logEntry;
            }
            //Add new entry.
            string csvHeader = message.ToCsvData(true, Separator);
            // A profile without CSV settings gets one built from the push type, and the catalog is
            // saved so the same file name is used next time.
            if (message.DataProfile.CsvProfile == null)
            {
                message.DataProfile.CsvProfile =
                    new CsvExport(message.PushType);
                ProfileCatalog.Instance.Save();
            }
            logEntry = new CsvFileTarget(message.DataProfile.Guid, message.DataProfile.CsvProfile, csvHeader, Settings.FilePath);
            _logEntries.Add(logEntry);
            return logEntry;
        }

        private void RenameIfSizeExceeded(CsvFileTarget logEntry)
        {
            if (!File.Exists(logEntry.FilePath))
            {
                return;
            }

            long fileSize = new FileInfo(logEntry.FilePath).Length;
            // For example, MaxFileSizeMB 5 gives 5,242,880 bytes.
            int allowedSize = Settings.MaxFileSizeMB * 1024 * 1024;

            if (fileSize >= allowedSize)
            {
                RenameFile(logEntry.FilePath);
            }
        }

        private void RenameFile(string path)
        {
            try
            {
                // Only a path containing "_.csv" gets a new name: "x_.csv" becomes "x_", a
                // timestamp to tenths of a second, then "_.csv".
                string newPath = path.Replace("_.csv", "_" + DateTime.Now.ToString("yyyyMMddHHmmssf") + "_.csv");
                File.Move(path, newPath);
            }
            catch (Exception ex)
            {
                // A failed rename is only logged; the append that follows still writes to the old
                // path.
                Logger.Write(NLog.LogLevel.Warn, "File can not be renamed: " + path + ". " + ex.Message, CaptionCsvWriter);
            }
        }
    }
}
