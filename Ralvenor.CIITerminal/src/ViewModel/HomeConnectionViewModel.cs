/*
 * Drives the meter connection page: it lists the configured meters and the system's serial ports,
 * keeps a selected meter and its COM port in step, and connects or disconnects through the
 * AppDeviceCII singleton. Picking a meter loads that meter's stored port into SerialComModel, and
 * picking a port writes it back into the meter's serial connection. A WMI watcher rebuilds the
 * port list on the UI thread whenever a device is added or removed. Adding or editing a meter
 * opens the config wizard dialog, and its finish event selects the returned meter and raises
 * OnConnectionsUpdated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using NLog;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Model.SerialCom;
using Ralvenor.CIITerminal.Properties;
using Ralvenor.CIITerminal.Services;
using Ralvenor.Drivers.CII.Licensing;
using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.Libraries.Helpers;
using RalvenorInterfaceModel = Ralvenor.Drivers.CII.Licensing.RalvenorInterfaceCheck.RalvenorInterfaceModel;

namespace Ralvenor.CIITerminal.ViewModel
{
    public class HomeConnectionViewModel : ViewModelBase
    {
        #region Object Attributes
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private IGuiDialogService _dialogService;
        private IGuiNavigationService _navigationService;
        private IGuiDataService _dataService;

        /// <summary>
        /// Created and started once by StartComPortChangesDetection from the constructor, and kept
        /// for the life of this view model.
        /// </summary>
        private ManagementEventWatcher _watcher;
        #endregion

        #region Constructor
        public HomeConnectionViewModel(
            IGuiDialogService dialogService,
            IGuiNavigationService navigationService,
            IGuiDataService dataService)
        {
            // Init services
            _dialogService = dialogService;
            _navigationService = navigationService;
            _dataService = dataService;
            // When the wizard finishes, the meter it returns becomes the selected meter and other
            // views are notified.
            _dialogService.OnConfigWizardFinished += DialogService_OnConfigWizardFinished;

            // Init commands
            ButtonNextCommand = new RelayCommand(ButtonNextCommandHandler);
            ConnectMeterCommand = new RelayCommand(ConnectMeterCommandHandler);
            DisconnectMeterCommand = new RelayCommand(DisconnectMeterCommandHandler);
            AddNewMeterCommand = new RelayCommand(AddNewMeterCommandHandler);
            EditMeterItemCommand = new RelayCommand<MeterModel>(EditMeterItemCommandHandler);
            DeleteMeterItemCommand = new RelayCommand<MeterModel>(DeleteMeterItemCommandHandler);

            // Init serial COM port list
            Model = _dataService.GetCIITerminalModel();
            AppDeviceCII.Instance.OnDemoLicenseExpired += DeviceCIi_OnDemoLicenseExpired;
            // The port list is filled here while SelectedMeter is still null, so
            // UpdateSelectedComPort returns early; the UpdateSelectedMeter call below then selects
            // a meter and picks its port from the filled list.
            StartComPortChangesDetection();
            UpdateComPortsList();

            // Init meter list
            AvailableMeters.CollectionChanged += AvailableMeters_CollectionChanged;

            // Init connections
            UpdateSelectedMeter();
            // Subscribed last, so that only later port changes are written back into the meter's
            // connection.
            SerialComModel.PropertyChanged += SerialComModel_PropertyChanged;
        }
        #endregion

        #region Event implementation
        /// <summary>
        /// Fires when the connection settings in dialog "config meter" was set
        /// </summary>
        public event EventHandler OnConnectionsUpdated;
        #endregion

        #region Commands
        // Usage: <Button Command="{Binding Path=ButtonNextCommand}" 
        // CommandParameter="MyParameter" />
        public ICommand ButtonNextCommand { get; private set; }
        private void ButtonNextCommandHandler()
        {
            // Navigate to home sub-item
            _navigationService.NavigateTo(NavigationMainViewType.HomeView, Items.HomeDataLogger.NavigationKey);
        }


        public ICommand ConnectMeterCommand { get; private set; }
        /// <summary>
        /// Any failure, including a null SelectedMeter, is caught below and shown as one error
        /// dialog. The connected flags are set and the common data is reset only after
        /// ConnectAndStartCiiDataReading returns without throwing.
        /// </summary>
        private void ConnectMeterCommandHandler()
        {
            try
            {
                // Only serial connections need a selected COM port
                if (SelectedMeter.Connection is ConnectBySerialModel)
                {
                    // For a serial meter, the port picked in the list is copied into the meter's
                    // connection just before connecting, so the meter connects on the port shown.
                    if (string.IsNullOrEmpty(SerialComModel.SelectedComPort?.ComPort))
                    {
                        throw new ApplicationException(Resources.TxtErrorNoValidComPortSelected);
                    }
                    (SelectedMeter.Connection as ConnectBySerialModel).ComPort = SerialComModel.SelectedComPort.ComPort;
                }

                // Connect to meter and start data reading
                AppDeviceCII.Instance.ConnectAndStartCiiDataReading(SelectedMeter);
                Model.CommonGui.IsConnected = true;
                Model.CommonGui.IsHomeDataloggerViewEnabled = true;
                Model.CommonData.Reset();

                // Navigate to home sub-item
                _navigationService.NavigateTo(NavigationMainViewType.HomeView, Items.HomeDataLogger.NavigationKey);
            }
            catch (Exception e)
            {
                string msg = string.Format(Resources.TxtHomeConnectErrorCannotStartReading, e.Message);
                _dialogService.ShowExceptionDialog(msg);
                _logger.Error(msg);
                _logger.Error(e);
            }
        }


        public ICommand DisconnectMeterCommand { get; private set; }
        /// <summary>
        /// Errors while stopping are only logged and no dialog is shown. The finally block clears
        /// both GUI flags in every case, so the view returns to the disconnected state even when
        /// the stop fails.
        /// </summary>
        private void DisconnectMeterCommandHandler()
        {
            try
            {
                AppDeviceCII.Instance.DisconnectAndStopCiiDataReading();
            }
            catch (Exception e)
            {
                string msg = string.Format(Resources.TxtHomeConnectErrorStoppingReading, e.Message);
                _logger.Error(msg);
                _logger.Error(e);
            }
            finally
            {
                Model.CommonGui.IsConnected = false;
                Model.CommonGui.IsHomeDataloggerViewEnabled = false;
            }
        }


        public ICommand AddNewMeterCommand { get; private set; }
        private void AddNewMeterCommandHandler()
        {
            try
            {
                // A null argument opens the wizard for a new meter rather than for an existing
                // one.
                _dialogService.ShowConfigWizardDialog(null);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }


        public ICommand EditMeterItemCommand { get; private set; }
        private void EditMeterItemCommandHandler(MeterModel meterToEdit)
        {
            try
            {
                _dialogService.ShowConfigWizardDialog(meterToEdit);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }


        public ICommand DeleteMeterItemCommand { get; private set; }
        private void DeleteMeterItemCommandHandler(MeterModel meterToDelete)
        {
            // Removing the meter raises CollectionChanged, so UpdateSelectedMeter moves the
            // selection to the first remaining meter or to null.
            AvailableMeters.Remove(meterToDelete);
        }
        #endregion

        #region Properties
        public CIITerminalModel Model { get; private set; }
        #region (old)COM and parameter settings
        public ObservableCollection<MeterModel> AvailableMeters
        {
            // Returns the meter collection held in the application settings, so any change made
            // here is seen by everything else that reads those settings.
            get { return AppLoader.Instance.TerminalSettings.Meters; }
        }

        private MeterModel _selectedMeter;
        public MeterModel SelectedMeter
        {
            get { return _selectedMeter; }
            set
            {
                // Only a different reference triggers the port sync and notification, so setting
                // the same meter again does nothing.
                if (_selectedMeter != value)
                {
                    _selectedMeter = value;
                    UpdateSelectedComPort();
                    RaisePropertyChanged(() => SelectedMeter);
                }
            }
        }


        private SerialComModel _serialComModel = new SerialComModel();
        public SerialComModel SerialComModel
        {
            get { return _serialComModel; }
            set
            {
                _serialComModel = value;
                RaisePropertyChanged(() => SerialComModel);
            }
        }
        #endregion

        #region No meter added warning
        /// <summary>
        /// Stays true until UpdateSelectedMeter runs in the constructor and sets it from the meter
        /// count.
        /// </summary>
        private bool _isNoMeterAdded = true;
        public bool IsNoMeterAdded
        {
            get { return _isNoMeterAdded; }
            set
            {
                _isNoMeterAdded = value;
                RaisePropertyChanged(() => IsNoMeterAdded);
            }
        }
        #endregion

        #region Hardware/RALVENOR interface detection
        private void StartComPortChangesDetection()
        {
            _watcher = new ManagementEventWatcher();
            _watcher.EventArrived += OnWatcher_EventArrived;

            // EventType 2 is a device arrival and 3 a device removal, so plugging or unplugging an
            // interface triggers a refresh.
            _watcher.Query = new WqlEventQuery(
                "SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 or EventType = 3");

            // start listing for events
            _watcher.Start();
        }

        private void OnWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // Bugfix: issue #17: not all COM-ports are shown after connect/disconnect of ralvenor driver
            // Without this sleep some of the ralvenor interfaces seem not to be available in AppDeviceCII.Instance.GetConnectedRalvenorInterfaces()
            _logger.Trace("WMI Wi DeviceChangeEvent detected -> updating COM ports list");
            // Runs on the WMI event thread, so the sleep blocks only that thread. Invoke then
            // rebuilds the bound port collection on the UI thread.
            Thread.Sleep(1000);
            Application.Current.Dispatcher.Invoke(
                () => UpdateComPortsList());
        }

        /// <summary>
        /// The list is rebuilt from scratch each time. Names are sorted as plain strings, so
        /// "COM10" comes before "COM3". A port whose name exactly matches a connected interface
        /// also gets that interface's serial number and description.
        /// </summary>
        private void UpdateComPortsList()
        {
            SerialComModel.AvailableComPorts.Clear();

            // Get all available serial ports on the system
            string[] swSerialPorts = System.IO.Ports.SerialPort.GetPortNames();

            // Order the list to be ascending
            IEnumerable<string> swSerialPortsOrdered = swSerialPorts.OrderBy(x => x);

            // Get currently available RALVENOR optical head interfaces with serial number
            List<RalvenorInterfaceModel> ralvenorInterfaces = AppDeviceCII.Instance.GetConnectedRalvenorInterfaces();

            // Add all found serial ports on the system
            foreach (string port in swSerialPortsOrdered)
            {
                SerialComItemModel model = new SerialComItemModel(port);

                // Find the corresponding RalvenorInterfaceModel and if found use its description and serial number
                RalvenorInterfaceModel ralvenorInterface = ralvenorInterfaces.FirstOrDefault(x => x.ComPort.Equals(port));
                if (ralvenorInterface != null)
                {
                    model.SerialNumber = ralvenorInterface.SerialNumber;
                    model.Description = ralvenorInterface.Description;
                }

                SerialComModel.AvailableComPorts.Add(model);
            }

            // Clear() has dropped the old selection, so it is restored from the selected meter's
            // stored port.
            UpdateSelectedComPort();
        }

        /// <summary>
        /// Example: the meter stores "COM4" and the list holds COM3 and COM4, so the COM4 item is
        /// selected. If COM4 has been unplugged, the last check clears a selection that is no
        /// longer in the list. The meter keeps "COM4", so the port is chosen again once it
        /// reappears. Meters without a serial connection leave the selection untouched.
        /// </summary>
        private void UpdateSelectedComPort()
        {
            if ((SelectedMeter == null)
                || !(SelectedMeter.Connection is ConnectBySerialModel))
            {
                return;
            }

            string defaultCom = (SelectedMeter.Connection as ConnectBySerialModel).ComPort;

            // Special case for configuration import: if default com port is empty => clear selected item
            if (string.IsNullOrEmpty(defaultCom))
            {
                SerialComModel.SelectedComPort = null;
            }

            // Select the default com port if it is available
            if (SerialComModel.AvailableComPorts.Count(x => x.ComPort.Equals(defaultCom)) > 0)
            {
                SerialComModel.SelectedComPort = SerialComModel.AvailableComPorts.FirstOrDefault(x => x.ComPort.Equals(defaultCom));
            }

            // Ensure selected COM port is really available
            if (!SerialComModel.AvailableComPorts.Contains(SerialComModel.SelectedComPort))
            {
                SerialComModel.SelectedComPort = null;
            }
        }
        #endregion

        #region Events of sub dialogs
        private void DeviceCIi_OnDemoLicenseExpired(object sender, EventArgs e)
        {
            _dialogService.ShowDemoLicenseExpiredDialog();
        }

        private void AvailableMeters_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateSelectedMeter();
        }

        private void SerialComModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Update selected com port if related to ConnectBySerialModel
                if (e.PropertyName == PropertyNameHelper.GetPropertyName<SerialComModel>(x => x.SelectedComPort))
                {
                    // A null SelectedMeter throws here and is absorbed by the catch below. An
                    // empty or null port selection is not copied, so clearing the list never wipes
                    // the meter's stored port.
                    if ((SelectedMeter.Connection as ConnectBySerialModel) != null)
                    {
                        if (!string.IsNullOrEmpty(SerialComModel.SelectedComPort?.ComPort))
                        {
                            (SelectedMeter.Connection as ConnectBySerialModel).ComPort = SerialComModel.SelectedComPort.ComPort;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Fail silently here (for example if this is not an serial connection type)
            }
        }
        /// <summary>
        /// A null meter keeps the current selection, and subscribers of OnConnectionsUpdated are
        /// notified in both cases.
        /// </summary>
        private void DialogService_OnConfigWizardFinished(object sender, MeterModel meter)
        {
            if (meter != null)
            {
                SelectedMeter = meter;
            }

            // Notify other views
            OnConnectionsUpdated?.Invoke(this, null);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Keeps the current meter while it is still in the list. Otherwise it falls back to the
        /// first meter, or to null when the list is empty. Example: with meters A and B where A is
        /// selected, deleting A selects B, and deleting B as well sets null and shows the no-meter
        /// warning.
        /// </summary>
        private void UpdateSelectedMeter()
        {
            // Currently configured meters changed
            if (AvailableMeters.Count == 0)
            {
                // No meters available
                SelectedMeter = null;
            }
            else
            {
                // There are some meters available
                if (SelectedMeter == null || !AvailableMeters.Contains(SelectedMeter))
                {
                    SelectedMeter = AvailableMeters.FirstOrDefault();
                }
            }

            // GUI-Notification
            IsNoMeterAdded = (AvailableMeters.Count == 0);
        }
        #endregion Helpers

        #endregion
    }
}
