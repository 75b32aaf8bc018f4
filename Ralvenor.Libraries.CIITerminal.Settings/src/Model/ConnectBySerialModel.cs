/*
 * Holds serial port settings for a meter reached over wired M-Bus or through an optical head, with
 * a default profile for each. BitsDescription summarises data bits, parity, stop bits and baud
 * rate. Whenever one of those four changes, its setter raises its own name and then assigns
 * BitsDescription so bound summaries refresh. As in the MQTT model, this class's own event
 * replaces the base one for interface subscribers, so ConnectionName changes are raised only on
 * the base event.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
	public class ConnectBySerialModel : ConnectionBaseModel, INotifyPropertyChanged
	{
		/// <summary>
		/// M-Bus defaults to even parity at 2400 baud and the optical head to no parity at 9600
		/// baud. Both use eight data bits and one stop bit.
		/// </summary>
		public const Parity CONST_DEFAULT_PARITY_MBUS = Parity.Even;
		public const Parity CONST_DEFAULT_PARITY_OPTICAL = Parity.None;
		public const BaudrateTypes CONST_DEFAULT_BAUDRATE_MBUS = BaudrateTypes.Baud2400;
		public const BaudrateTypes CONST_DEFAULT_BAUDRATE_OPTICAL = BaudrateTypes.Baud9600;
		public const SerialDataBitTypes CONST_DEFAULT_DATABITS_ALL = SerialDataBitTypes.EightBits;
		public const StopBits CONST_DEFAULT_STOPBITS_ALL = StopBits.One;

		public enum SerialConnectionTypes
		{
			WiredMbus,
			OpticalHead
		}

		public new event PropertyChangedEventHandler PropertyChanged;

		private new void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private string _comPort = string.Empty;
		private SerialDataBitTypes _dataBits = CONST_DEFAULT_DATABITS_ALL;
		private Parity _parity = CONST_DEFAULT_PARITY_MBUS;
		private StopBits _stopBits = CONST_DEFAULT_STOPBITS_ALL;
		/// <summary>
		/// The field defaults match the wired M-Bus profile, and SerialConnectionType starts at
		/// WiredMbus, the enum's first member.
		/// </summary>
		private BaudrateTypes _baudrate = CONST_DEFAULT_BAUDRATE_MBUS;
		private SerialConnectionTypes _serialConnectionType;

		/// <summary>
		/// Excluded from JSON and always computed on read. The setter discards the value and only
		/// raises the notification.
		/// </summary>
		[JsonIgnore]
		public string BitsDescription { get => GetBitSettingsString(); set { NotifyPropertyChanged(nameof(BitsDescription)); } }

		[JsonConverter(typeof(StringEnumConverter))]
		public SerialConnectionTypes SerialConnectionType
		{
			get => _serialConnectionType; set
			{
				if (value != _serialConnectionType)
				{
					_serialConnectionType = value;
					NotifyPropertyChanged(nameof(SerialConnectionType));
				}
			}
		}

		public string ComPort
		{
			get
			{
				return _comPort;
			}

			set
			{
				if (value != _comPort)
				{
					_comPort = value;
					NotifyPropertyChanged(nameof(ComPort));
				}
			}
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public SerialDataBitTypes DataBits
		{
			get
			{
				return _dataBits;
			}

			set
			{
				if (value != _dataBits)
				{
					_dataBits = value;
					NotifyPropertyChanged(nameof(DataBits));
					BitsDescription = GetBitSettingsString();
				}
			}
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public Parity Parity
		{
			get
			{
				return _parity;
			}

			set
			{
				if (value != _parity)
				{
					_parity = value;
					NotifyPropertyChanged(nameof(Parity));
					BitsDescription = GetBitSettingsString();
				}
			}
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public StopBits StopBits
		{
			get
			{
				return _stopBits;
			}

			set
			{
				if (value != _stopBits)
				{
					_stopBits = value;
					NotifyPropertyChanged(nameof(StopBits));
					BitsDescription = GetBitSettingsString();
				}
			}
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public BaudrateTypes Baudrate
		{
			get
			{
				return _baudrate;
			}

			set
			{
				if (value != _baudrate)
				{
					_baudrate = value;
					NotifyPropertyChanged(nameof(Baudrate));
					BitsDescription = GetBitSettingsString();
				}
			}
		}


		public ConnectBySerialModel()
		{
		}

		public ConnectBySerialModel(ConnectBySerialModel copyFrom)
		{
			CopyData(copyFrom);
		}

		/// <summary>
		/// Copies through the setters, so only values that differ raise events.
		/// SerialConnectionType is copied last and does not itself reload defaults.
		/// </summary>
		public void CopyData(ConnectBySerialModel copyFrom)
		{
			ConnectionName = copyFrom.ConnectionName;
			ComPort = copyFrom.ComPort;
			DataBits = copyFrom.DataBits;
			Parity = copyFrom.Parity;
			StopBits = copyFrom.StopBits;
			Baudrate = copyFrom.Baudrate;
			SerialConnectionType = copyFrom.SerialConnectionType;
		}

		/// <summary>
		/// Data bits, stop bits and baud rate are written as their enum numbers, and parity as a
		/// letter. With Parity.Even and StopBits.One the middle part reads "-E-1".
		/// </summary>
		public string GetBitSettingsString()
		{
			return $"{(int)DataBits}-{GetParityShortString()}-{(int)StopBits} @ {(int)Baudrate} bps";
		}

		public override string ToString()
		{
			// For ComPort "COM3" the result is "COM3: " followed by the bit settings. A null or
			// empty port gives the bit settings alone.
			return (string.IsNullOrEmpty(ComPort) ? string.Empty : ComPort + ": ") + GetBitSettingsString();
		}

		/// <summary>
		/// The profile is chosen from SerialConnectionType, so set that first. ComPort and
		/// ConnectionName are left as they are.
		/// </summary>
		public void LoadDefaultValues()
		{
			DataBits = CONST_DEFAULT_DATABITS_ALL;
			StopBits = CONST_DEFAULT_STOPBITS_ALL;
			Parity = SerialConnectionType == SerialConnectionTypes.WiredMbus ? CONST_DEFAULT_PARITY_MBUS : CONST_DEFAULT_PARITY_OPTICAL;
			Baudrate = SerialConnectionType == SerialConnectionTypes.WiredMbus ? CONST_DEFAULT_BAUDRATE_MBUS : CONST_DEFAULT_BAUDRATE_OPTICAL;
		}

		private string GetParityShortString()
		{
			switch (Parity)
			{
				case Parity.None:
					return "N";

				case Parity.Even:
					return "E";

				case Parity.Odd:
					return "O";

				default:
					// Mark and Space parity fall through to "?".
					return "?";
			}
		}
	}
}
