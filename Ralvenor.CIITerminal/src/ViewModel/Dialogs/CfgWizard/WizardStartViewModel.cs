/*
 * Backs the first wizard page, where the user picks how a meter connects: wired M-Bus, optical
 * head or an MQTT interface. InitDialog must run before the command fires, since the handler uses
 * Meter and WizardModel. The selection flags are preset from the meter's current connection. Each
 * choice then swaps or reconfigures Meter.Connection and may enable the wizard's Next button.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Ralvenor.CIITerminal.Controller;
using Ralvenor.CIITerminal.Model.Wizard;
using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.CIITerminal.ViewModel.Dialogs.CfgWizard
{
	public class WizardStartViewModel : ViewModelBase
	{
		private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

		public ICommand ConnectionTypeSelectedCommand { get; private set; }

		public ConfigWizardModel WizardModel { get; private set; }

		public MeterModel Meter { get; private set; }

		private bool _isOpticalHeadSelected;
		public bool IsOpticalHeadSelected
		{
			get { return _isOpticalHeadSelected; }
			set { Set(() => IsOpticalHeadSelected, ref _isOpticalHeadSelected, value); }
		}

		private bool _isMbusSelected;
		public bool IsMbusSelected
		{
			get { return _isMbusSelected; }
			set { Set(() => IsMbusSelected, ref _isMbusSelected, value); }
		}

		private bool _isMqttIntfSelected;
		public bool IsMqttIntfSelected
		{
			get { return _isMqttIntfSelected; }
			set { Set(() => IsMqttIntfSelected, ref _isMqttIntfSelected, value); }
		}

		private bool _showMqttIntfOption;
		public bool ShowMqttIntfOption
		{
			get { return _showMqttIntfOption; }
			set { Set(() => ShowMqttIntfOption, ref _showMqttIntfOption, value); }
		}

		private bool _isReadonlyMode;
		public bool IsReadonlyMode
		{
			get { return _isReadonlyMode; }
			set { Set(() => IsReadonlyMode, ref _isReadonlyMode, value); }
		}

		public WizardStartViewModel()
		{
			// The command parameter is a string naming the connection type, matched against the
			// handler's case labels.
			ConnectionTypeSelectedCommand = new RelayCommand<string>(ConnectionTypeSelectedCommandHandler);
		}

		/// <summary>
		/// Einmalige Aufrufe bei der Dialog-Initialisierung
		/// </summary>
		/// <param name="wizardModel"></param>
		/// <param name="meter"></param>
		/// <param name="isMqttIntfEnabled"></param>
		/// <param name="isReadonly"></param>
		public void InitDialog(ConfigWizardModel wizardModel, MeterModel meter, bool isMqttIntfEnabled, bool isReadonly)
		{
			WizardModel = wizardModel;
			Meter = meter;
			ShowMqttIntfOption = isMqttIntfEnabled;
			IsReadonlyMode = isReadonly;

			// Only the serial and MQTT models set a flag, so any other or null connection leaves
			// all three false. A serial connection that is not an optical head counts as M-Bus.
			if (Meter.Connection is ConnectBySerialModel)
			{
				if ((Meter.Connection as ConnectBySerialModel).SerialConnectionType == ConnectBySerialModel.SerialConnectionTypes.OpticalHead)
				{
					IsOpticalHeadSelected = true;
				}
				else
				{
					IsMbusSelected = true;
				}
			}
			else if (Meter.Connection is ConnectByMqttModel)
			{
				IsMqttIntfSelected = true;
			}
		}

		private void ConnectionTypeSelectedCommandHandler(string connectionType)
		{
			switch (connectionType)
			{
				// An existing serial object is reused, but its type is overwritten and
				// LoadDefaultValues runs on it each time this is picked.
				case "ConnectByWiredMbus":
					if (!(Meter.Connection is ConnectBySerialModel))
					{
						Meter.Connection = new ConnectBySerialModel();
					}
					(Meter.Connection as ConnectBySerialModel).SerialConnectionType = ConnectBySerialModel.SerialConnectionTypes.WiredMbus;
					(Meter.Connection as ConnectBySerialModel).LoadDefaultValues();
					WizardModel.IsNextButtonEnabled = true;
					break;

				case "ConnectByOpticalHead":
					if (!(Meter.Connection is ConnectBySerialModel))
					{
						Meter.Connection = new ConnectBySerialModel();
					}
					(Meter.Connection as ConnectBySerialModel).SerialConnectionType = ConnectBySerialModel.SerialConnectionTypes.OpticalHead;
					(Meter.Connection as ConnectBySerialModel).LoadDefaultValues();
					WizardModel.IsNextButtonEnabled = true;
					break;

				// An existing MQTT connection is kept as it is. Unlike the serial cases, this
				// neither loads defaults nor enables Next.
				case "ConnectByMqttIntf":
					if (!(Meter.Connection is ConnectByMqttModel))
					{
						Meter.Connection = new ConnectByMqttModel();
					}
					break;

				default:
					// Any other string throws, so the view's parameters must match these labels
					// exactly.
					throw new NotImplementedException($"App error: Unknown connection type: {connectionType}");
			}
		}
	}
}
