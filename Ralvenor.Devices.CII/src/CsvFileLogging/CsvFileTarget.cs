/*
 * Holds the output state for one data profile: the Guid it is matched on, the header line, and a
 * path made from the settings directory plus the profile's CSV file name. HeaderWritten is reset
 * from file existence on each save.
 */
using System;
using System.IO;
using Ralvenor.Devices.CII.DataProfile.Model;
using static Ralvenor.Libraries.Helpers.ExtensionMethods;

namespace CsvFileLogging
{
    internal class CsvFileTarget
    {
        public string FilePath { get; set; }
        public bool HeaderWritten { get; set; }
        public string Header { get; set; }
        public CsvExport CsvProfile { get; private set; }
        public Guid ProfileGuid { get; private set; }
        public int RecordCount { get; set; }

        public CsvFileTarget(Guid dataProfileGuid, CsvExport csvExport, string csvHeader, string settingsFilePath)
        {
            ProfileGuid = dataProfileGuid;
            CsvProfile = csvExport;
            Header = csvHeader;
            FilePath = Path.Combine(settingsFilePath, CsvProfile.CsvFileName);
        }
    }
}
