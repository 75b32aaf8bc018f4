/*
 * Drives a meter connection from a background thread. The constructor forwards driver events to
 * this class's events and loads the profile catalog. It also links two state machines: the data
 * processing machine gets the driver and OnDlmsMessageReceived as its callback, and the main
 * machine runs both. OpenConnection configures and opens the driver. StartStateMachineMainLoop
 * executes the main machine repeatedly until StopStateMachine clears the running flag. Each
 * received message becomes a CiiMessage, which is written to CSV when file logging is on and then
 * raised through OnCiiMessageReceived.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CsvFileLogging;
using NLog;
using Ralvenor.Devices.CII.Dlms;
using Ralvenor.Devices.CII.Model;
using Ralvenor.Devices.CII.Properties;
using Ralvenor.Devices.CII.Statemachine;
using Ralvenor.Devices.CII.Statemachine.Model;
using Ralvenor.Drivers.CII;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Licensing.RalvenorInterfaceCheck;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Physical.Model;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.Devices.CII
{
    /// <summary>
    /// A CII meter: reads and decodes its pushed messages through the driver on a background loop,
    /// turns them into CII messages with data profiles and logs them to CSV files.
    /// </summary>
    public class DeviceCII
    {
        private const string CaptionDevice = "DevCII";
        private const int CONST_IDLE_SLEEP_MS = 10;

        private readonly DriverCII driver;
        private readonly DeviceSettingsModel settings;
        private readonly CsvFileLogger csvFileLogger;
        private readonly DataProcessingStatemachine dataProcessing;
        private readonly MainStatemachine mainStatemachine;
        private Thread mainLoopThread;
        /// <summary>
        /// Volatile because callers write these flags while the loop thread reads them; clearing
        /// isMainLoopRunning ends the loop after its current pass.
        /// </summary>
        private volatile bool isMainLoopRunning;
        private volatile bool isFileLoggingStarted;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public event EventHandler<CiiMessage> OnCiiMessageReceived;
        public event EventHandler OnPhyicalIoDataReceived;
        public event EventHandler OnDemoLicenseExpired;

        public DeviceCII(DeviceSettingsModel settings)
        {
            this.settings = settings;
            driver = new DriverCII();
            driver.OnDataReceived += (sender, e) => OnPhyicalIoDataReceived?.Invoke(this, e);
            driver.OnDemoLicenseMaxUsageExpired += (sender, e) => OnDemoLicenseExpired?.Invoke(this, e);
            csvFileLogger = new CsvFileLogger(settings.LogSettings);
            // The catalog is one shared Instance, so SaveDataProfiles later writes back this same
            // loaded catalog.
            ProfileCatalog.Instance.Load(settings.DataProfilesPath);

            // Built first because the main state machine takes it as a dependency; both log their
            // state changes through the same handler.
            dataProcessing = new DataProcessingStatemachine(driver, OnDlmsMessageReceived);
            mainStatemachine = new MainStatemachine(driver, dataProcessing);
            dataProcessing.OnStateChanged += Statemachine_OnStateChanged;
            mainStatemachine.OnStateChanged += Statemachine_OnStateChanged;
        }

        public void UnlockDriver(string key)
        {
            driver.UnlockDriver(key);
        }

        public List<RalvenorInterfaceModel> GetConnectedRalvenorInterfaces()
        {
            return driver.GetConnectedRalvenorInterfaces();
        }

        public void OpenConnection(PhysicalSettingsBase physicalSettings, PhysicalIoType physicalIoType, DlmsSettingsEncryption encryptionSettings, bool ignoreChecksumErrors)
        {
            // If any of these four driver steps throws, the later ones are skipped, leaving for
            // example the client uninitialised.
            driver.SetupCommunicationSettings(physicalSettings, physicalIoType);
            driver.StartMqttMessageBroker(physicalSettings, physicalIoType);
            driver.OpenConnection();
            driver.InitCiiClient(encryptionSettings, ignoreChecksumErrors);
        }

        public void CloseConnection()
        {
            driver.CloseConnection();
        }

        public void StartStateMachineMainLoop()
        {
            // A call while the loop is running returns without starting another thread.
            if (isMainLoopRunning)
            {
                return;
            }
            isMainLoopRunning = true;
            mainLoopThread = new Thread(MainLoop) { IsBackground = true, Name = CaptionDevice };
            mainLoopThread.Start();
        }

        public void StopStateMachine()
        {
            isMainLoopRunning = false;
            // Join is skipped when called on the loop thread itself, because a thread joining
            // itself would never return.
            if (mainLoopThread != null && mainLoopThread != Thread.CurrentThread)
            {
                mainLoopThread.Join();
            }
            mainLoopThread = null;
            // Reset runs after the join, when the loop no longer executes the machine, unless this
            // was called from the loop thread.
            mainStatemachine.Reset();
        }

        public void StartFileLogging()
        {
            isFileLoggingStarted = true;
        }

        public void StopFileLogging()
        {
            isFileLoggingStarted = false;
        }

        public void SaveDataProfiles()
        {
            ProfileCatalog.Instance.Save();
        }

        private void MainLoop()
        {
            while (isMainLoopRunning)
            {
                // An exception from one pass is logged and the loop goes on, so the failing step
                // is executed again on the next pass.
                try
                {
                    mainStatemachine.ExecuteStatemachine();
                }
                catch (Exception e)
                {
                    Logger.Write(LogLevel.Error, e.Message, CaptionDevice, ExtensionMethods.LogDirectionType.None);
                }
                // Sleeps 10 ms only when disconnected or waiting idle, and in every other state
                // the next pass starts at once; for example, 100 idle passes take at least one
                // second.
                if (mainStatemachine.State == StmMainStateTypes.Disconnnected || dataProcessing.State == StmDataProcessingStateTypes.IdleWaiting)
                {
                    Thread.Sleep(CONST_IDLE_SLEEP_MS);
                }
            }
        }

        /// <summary>
        /// Subscribers of OnCiiMessageReceived run synchronously on the thread that makes this
        /// call.
        /// </summary>
        private void OnDlmsMessageReceived(DlmsMessageDTO dlmsMessage)
        {
            var message = new CiiMessage();
            message.DecodePushSetupData(dlmsMessage);
            Logger.Write(LogLevel.Info, string.Format(Resources.TxtDeviceCiiMessageReceived, message.PushType), CaptionDevice, ExtensionMethods.LogDirectionType.Input);

            // Both the runtime switch from StartFileLogging and the LogSettings flag must be on
            // for the message to be written to CSV.
            if (isFileLoggingStarted && settings.LogSettings.IsEnabled)
            {
                csvFileLogger.Write(message);
            }
            OnCiiMessageReceived?.Invoke(this, message);
        }

        private void Statemachine_OnStateChanged(object sender, StateChangedEvent e)
        {
            Logger.Write(LogLevel.Debug, e.OldState + " -> " + e.NewState, CaptionDevice, ExtensionMethods.LogDirectionType.None);
        }
    }
}
