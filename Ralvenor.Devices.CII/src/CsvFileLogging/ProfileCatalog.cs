using Newtonsoft.Json;
using Ralvenor.Devices.CII.Dlms.Obis.Model;
using Ralvenor.Devices.CII.DataProfile.Model;
using Ralvenor.Libraries.Helpers;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CsvFileLogging
{
    class ProfileCatalog
    {
        private static ProfileCatalog instance = null;
        private static readonly object padlock = new object();

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private string messageFileName { get; set; }
        private List<MessageDataProfile> messageDataProfiles { get; set; } = new List<MessageDataProfile>();

        public static ProfileCatalog Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                        instance = new ProfileCatalog();
                    return instance;
                }
            }
        }

        private ProfileCatalog() { }

        /// <summary>
        /// Set file for collection.
        /// </summary>
        /// <remarks>
        /// If exists load collection from file.
        /// </remarks>
        private const string CaptionProfileCatalog = "MsgIdt";
        internal void Load(string fileName)
        {
            try
            {
                messageFileName = fileName;
                if (File.Exists(messageFileName))
                {
                    messageDataProfiles = JsonConvert.DeserializeObject<List<MessageDataProfile>>(File.ReadAllText(messageFileName));
                }
            }
            catch (Exception e)
            {
                logger.Write(LogLevel.Warn, Resources2.StringTable.GetString247() + e.Message, CaptionProfileCatalog, ExtensionMethods.LogDirectionType.None);
            }
        }

        /// <summary>
        /// Save data profiles collection to file.
        /// </summary>
        internal void Save()
        {
            try
            {
                File.WriteAllText(messageFileName, JsonConvert.SerializeObject(messageDataProfiles, Formatting.Indented));
            }
            catch (Exception e)
            {
                logger.Write(LogLevel.Warn, Resources2.StringTable.GetString249() + e.Message, CaptionProfileCatalog, ExtensionMethods.LogDirectionType.None);
            }
        }

        /// <summary>
        /// Return message data profile search by fingerprint.
        /// </summary>
        /// <remarks>
        /// Ret:
        ///     If a profile for the fingerprint exists return it, otherwise a new one is added to the collection and saved.
        /// </remarks>
        internal MessageDataProfile GetOrCreateProfile(PushTypes pushType, string dataTypes)
        {
            MessageDataProfile messageDataProfile = messageDataProfiles.FirstOrDefault(m => m.Fingerprint.PushType.Equals(pushType) && m.Fingerprint.DlmsDatatypesString.Equals(dataTypes));
            if (messageDataProfile != null)
            {
                return messageDataProfile;
            }
            
            // insert a new profile to collection
            messageDataProfile = new MessageDataProfile(new Fingerprint(pushType, dataTypes));
            messageDataProfiles.Add(messageDataProfile);
            Save();
            return messageDataProfile;
        }

        /// <summary>
        /// Return the next unique identifier for a CSV export.
        /// </summary>
        /// <remarks>
        /// Ret:
        ///     The highest existing identifier plus the increment, or the increment if none exists.
        /// </remarks>
        internal int NextUniqueIdentifier()
        {
            List<int> actualIdentifiers = messageDataProfiles.Where(m => m.CsvProfile != null).Select(m => m.CsvProfile.UniqueIdentifier).ToList();
            if (actualIdentifiers.Count == 0)
                return CsvExport.CONST_CSV_IDENTIFIER_INCREMENT_VALUE;
            return actualIdentifiers.Max() + CsvExport.CONST_CSV_IDENTIFIER_INCREMENT_VALUE;
        }
    }
}
