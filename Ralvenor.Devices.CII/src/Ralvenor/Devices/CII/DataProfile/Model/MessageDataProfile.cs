/*
 * Holds the stored profile of one message shape: a random Guid, its Fingerprint, and an optional
 * CSV export whose file name and identifier come from the ProfileCatalog singleton when the export
 * is built.
 */
using CsvFileLogging;
using Ralvenor.Devices.CII.Dlms.Obis.Model;
using System;

namespace Ralvenor.Devices.CII.DataProfile.Model
{
    /// <remarks> CSV export file and messages identifier class.</remarks>
    public class CsvExport
    {
        private const string CONST_CSV_FILENAME = "CII-Data_{0}_{1}.csv";
        public const int CONST_CSV_IDENTIFIER_INCREMENT_VALUE = 10;
        public string CsvFileName { get; set; }
        public int UniqueIdentifier { get; set; }

        public CsvExport(PushTypes pushType)
        {
            // Takes the highest identifier among catalogued profiles that have an export, plus 10;
            // with exports at 10 and 30 this gives 40, and with none it gives 10.
            int uniqueId = ProfileCatalog.Instance.NextUniqueIdentifier();
            CsvFileName = String.Format(Resources2.StringTable.GetString250(), pushType.ToString(), uniqueId);
            UniqueIdentifier = uniqueId;
        }
    }

    /// <remarks> One message profile class.</remarks>

    public class MessageDataProfile
    {
        public Guid Guid { get; set; }
        public Fingerprint Fingerprint { get; set; }
        public CsvExport CsvProfile { get; set; }

        public MessageDataProfile(Fingerprint fingerprint)
        {
            Guid = Guid.NewGuid();
            Fingerprint = fingerprint;
        }
    }
}
