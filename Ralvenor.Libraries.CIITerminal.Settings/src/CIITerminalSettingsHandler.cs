using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace Ralvenor.Libraries.CIITerminal.Settings
{
    using Ralvenor.Libraries.CIITerminal.Settings.Model;
    using Ralvenor.Libraries.Helpers;
    using Ralvenor.Libraries.TestMateSettings;

    public class CIITerminalSettingsHandler : TMSettingsHandlerBase
    {
        private static CIITerminalSettingsHandler _instance = null;
        private static readonly object _lockobj = new object();

        public static CIITerminalSettingsHandler Instance
        {
            get
            {
                lock (_lockobj)
                {
                    if (_instance == null)
                    {
                        _instance = new CIITerminalSettingsHandler();
                    }
                    return _instance;
                }
            }
        }


        public override string SettingsFileName { get; set; } = "application_settings.json";

        private CIITerminalSettingsHandler() : base()
        {}

        /// <summary>
        /// For directly accessing the settings definition
        /// </summary>
        /// <returns></returns>
        public CIITerminalSettingsDefinition GetSettings() => (CIITerminalSettingsDefinition)Settings;

        /// <summary>
        /// Execute this method to check whether the the system has been upgraded to a new version
        /// What this does is check if there are changes made to the structure of the json file.
        /// If there are changes, always design the upgrade mechanism that is workable from the previous patch
        /// so that the user wont need to setup things again. 
        /// 
        /// You need to explicitly call or use this method to tell the system you want a perform an upgrade.
        /// </summary>
        public void CheckForMigration()
        {
            try
            {
                var jsonData = GetFileAsJsonObjectEx();

                CheckForMigration_V1_0_0_0(jsonData);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Initialize settings. This is the first method you execute to create a Settings creation task.
        /// </summary>
        /// <param name="path">Full file path for the settings OR folder path (When using a option parameter isFullPath = false)</param>
        public override void Init(string path, bool isFullPath = false)
        {
            if (isFullPath == false)
            {
                path = Path.Combine(path, SettingsFileName);
            }
            var settingsDefinition = new CIITerminalSettingsDefinition();
            base.Init(path, settingsDefinition);
        }

        public override bool Save(ref string error)
        {
            return base.Save(Settings, ref error);
        }

        public override bool Load(ref string error)
        {
            return base.Load<CIITerminalSettingsDefinition>(ref error);
        }

        /// <summary>
        /// Upgrade or changes to be made from previous versions of JSON structure
        /// </summary>
        /// <param name="jsondata"></param>
        private void CheckForMigration_V1_0_0_0(JObject jsondata)
        {
            if (jsondata["CIITerminalSettings"]?["InitialSetup"] == null
                || jsondata["CIITerminalSettings"]?["SerialCom"] == null
                || jsondata["CIITerminalSettings"]?["Encryption"] == null)
            {
                return;
            }

            var initialSetup_Section = jsondata["CIITerminalSettings"]["InitialSetup"];
            var serialCom_Section = jsondata["CIITerminalSettings"]["SerialCom"];
            var encryption_Section = jsondata["CIITerminalSettings"]["Encryption"];

            var isOpticalPort = initialSetup_Section["ConnectionType"]?.ToString().ToLower().Contains("optical") ?? false;

            var meterModel = new MeterModel()
            {
                Connection = new ConnectBySerialModel()
                {
                    ComPort = serialCom_Section?["ComPort"]?.ToString(),

                    Baudrate = (BaudrateTypes)Enum.Parse(typeof(BaudrateTypes),
                                    serialCom_Section?["Baudrate"].ToString()),

                    DataBits = (SerialDataBitTypes)Enum.Parse(typeof(SerialDataBitTypes),
                                    serialCom_Section?["DataBits"].ToString()),

                    StopBits = (System.IO.Ports.StopBits)Enum.Parse(typeof(System.IO.Ports.StopBits),
                                    serialCom_Section?["StopBits"].ToString()),

                    Parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity),
                                    serialCom_Section?["Parity"].ToString()),

                    SerialConnectionType = isOpticalPort ?
                                    ConnectBySerialModel.SerialConnectionTypes.OpticalHead
                                    : ConnectBySerialModel.SerialConnectionTypes.WiredMbus
                },


                Encryption = new EncryptionModel()
                {
                    EncryptionKeyHexString = encryption_Section?["EncryptionKeyHexString"]?.ToString(),

                    IsUsingEncryptionKey = encryption_Section?["IsUsingEncryptionKey"]?.ToString().ToLower() == "true",

                    AuthenticationKeyHexString = encryption_Section?["AuthenticationKeyHexString"]?.ToString(),

                    IsUsingAuthenticationKey = encryption_Section?["IsUsingAuthenticationKey"]?.ToString().ToLower() == "true",
                }
            };

            GetSettings().CIITerminalSettings.Meters.Add(meterModel);
        }
    }
}
