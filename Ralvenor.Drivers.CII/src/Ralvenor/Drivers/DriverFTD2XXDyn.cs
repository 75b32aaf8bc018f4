/*
 * Wraps a dynamically loaded FTD2XX device library for one open device at a time, passing each
 * call to DriverFTD2XXDynWrapper with the stored handle. The constructor tries to load the library
 * and, on success, copies the wrapper's device list, keeping only entries not opened by another
 * process. Open stores the handle, reads the device info and sets a latency timer of 2. Every
 * other device call first checks that the library loaded and a handle exists.
 * InitializeReceiveEventHandler starts a background loop that waits on a driver-signalled event,
 * reads what arrived and raises DataReceived; Close stops the loop and releases the handle.
 */
using StringData;
using System;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Ralvenor.Drivers;

public class DriverFTD2XXDyn
{
	public class DeviceInfoListItem
	{
		public DeviceInofListItemFlags Flags;

		public uint DeviceType;

		public uint ID;

		public uint LocId;

		public string SerialNumber;

		public string Description;

		public IntPtr Handle;
	}

	public class FTD2XXDataReceivedEvntArgs : EventArgs
	{
		public byte[] ByteData;

		public string ErrorMessage = StringTable.DecodedString4();
	}

	public enum FTListDeviceFlags : uint
	{
		/// <summary>
		/// High-bit flags for listing devices. FT_LIST_MASK is the OR of the first two values
		/// (0x80000000 | 0x40000000 = 0xC0000000).
		/// </summary>
		FT_LIST_NUMBER_ONLY = 2147483648u,
		FT_LIST_BY_INDEX = 1073741824u,
		FT_LIST_ALL = 536870912u,
		FT_LIST_MASK = 3221225472u
	}

	[Flags]
	public enum DeviceInofListItemFlags : uint
	{
		/// <summary>
		/// Bit 1 marks a device opened by another process, so 3 = 1 | 2. LoadDeviceInfoList keeps
		/// only entries with flags 0 and 2.
		/// </summary>
		DeviceAvailable = 0u,
		DeviceOpenByAnotherProcess = 1u,
		DeviceAvailableAndHighSpeed = 2u,
		DeviceHighSpeedAndOpenByAnotherProcess = 3u,
		DeviceCurrent = 0xFFu
	}

	public enum FTDataCharacteristicsDataBits
	{
		FT_BITS_8 = 8,
		FT_BITS_7 = 7
	}

	public enum FTDataCharacteristicsStopBits
	{
		/// <summary>
		/// Passed as the raw byte to SetDataCharacteristics, so one stop bit is sent as 0.
		/// </summary>
		FT_STOP_BITS_1 = 0,
		FT_STOP_BITS_2 = 2
	}

	public enum FTDataCharacteristicsParity
	{
		FT_PARITY_NONE = 0,
		FT_PARITY_ODD = 1,
		FT_PARITY_EVEN = 2,
		FT_PARITY_MARK = 3,
		FT_PARITY_SPACE = 4
	}

	public enum FTEventNotificationMasks
	{
		/// <summary>
		/// FT_EVENT_ALL is the OR of the other two masks.
		/// </summary>
		FT_EVENT_RXCHAR = 1,
		FT_EVENT_MODEM_STATUS = 2,
		FT_EVENT_ALL = 3
	}

	public enum FTFlowControl
	{
		FT_FLOW_NONE = 0,
		FT_FLOW_RTS_CTS = 256,
		FT_FLOW_DTR_DSR = 512,
		FT_FLOW_XON_XOFF = 1024
	}

	public enum FTModemStatusFlags
	{
		UNKNOWN = 0,
		CTS = 16,
		DSR = 32,
		RI = 64,
		DCD = 128
	}

	public enum FTOpenFlags
	{
		FT_OPEN_BY_LISTINDEX = 0,
		FT_OPEN_BY_SERIAL_NUMBER = 1,
		FT_OPEN_BY_DESCRIPTION = 2,
		FT_OPEN_BY_LOCATION = 4
	}

	public enum FTPurgeFlags
	{
		FT_PURGE_RX = 1,
		FT_PURGE_TX = 2
	}

	public delegate void FTD2XXDataReceiveEventHandler(object sender, FTD2XXDataReceivedEvntArgs e);

	/// <summary>
	/// Set only in the constructor. When it is false, every call guarded by EnsureDriverAvailable
	/// throws.
	/// </summary>
	private bool isDriverAvailable;

	/// <summary>
	/// Zero means no open device. EnsureDeviceHandle throws on zero, and Close resets the handle to
	/// zero.
	/// </summary>
	private IntPtr deviceHandle = IntPtr.Zero;

	private List<DeviceInfoListItem> deviceInfoList = new List<DeviceInfoListItem>();

	/// <summary>
	/// Blocks a second Open. Close clears it even when closing the handle fails.
	/// </summary>
	private bool isOpen;

	private DriverFTD2XXDynWrapper.FTDeviceInfoListItem openedDeviceInfo;

	private event FTD2XXDataReceiveEventHandler DataReceived;

	/// <summary>
	/// Handed to the driver to signal when characters arrive. Close also sets it to wake the
	/// receive loop.
	/// </summary>
	private AutoResetEvent receiveEvent;

	private Task receiveTask;

	/// <summary>
	/// Loop condition of ReceiveLoop. Close clears it before signalling the event, so the woken
	/// loop exits instead of reading.
	/// </summary>
	private bool isReceiving;

	public bool IsDriverFTD2XXAvailable => isDriverAvailable;

	public List<DeviceInfoListItem> DeviceInfoList => deviceInfoList;

	public DriverFTD2XXDyn()
	{
		isDriverAvailable = DriverFTD2XXDynWrapper.TryLoadLibrary();
		if (isDriverAvailable)
		{
			LoadDeviceInfoList();
		}
	}

	private void LoadDeviceInfoList()
	{
		deviceInfoList = new List<DeviceInfoListItem>();
		for (int i = 0; i < DriverFTD2XXDynWrapper.DeviceInfoList.Length; i++)
		{
			// Only flags 0 and 2 are kept, so devices open in another process are left out.
			if ((uint)DriverFTD2XXDynWrapper.DeviceInfoList[i].Flags == 0u || (uint)DriverFTD2XXDynWrapper.DeviceInfoList[i].Flags == 2u)
			{
				DeviceInfoListItem item = new DeviceInfoListItem
				{
					Description = DriverFTD2XXDynWrapper.DeviceInfoList[i].Description,
					DeviceType = DriverFTD2XXDynWrapper.DeviceInfoList[i].DeviceType,
					Flags = DriverFTD2XXDynWrapper.DeviceInfoList[i].Flags,
					ID = DriverFTD2XXDynWrapper.DeviceInfoList[i].ID,
					LocId = DriverFTD2XXDynWrapper.DeviceInfoList[i].LocId,
					SerialNumber = DriverFTD2XXDynWrapper.DeviceInfoList[i].SerialNumber
				};
				deviceInfoList.Add(item);
			}
		}
	}

	public void ReloadDeviceInfoList()
	{
		// Refreshes the wrapper's list first, because LoadDeviceInfoList only copies what the
		// wrapper already holds.
		DriverFTD2XXDynWrapper.GetDeviceInfoDetail();
		LoadDeviceInfoList();
	}

	private void EnsureReady()
	{
		EnsureDriverAvailable();
		EnsureDeviceHandle();
	}

	public bool FreeLibrary()
	{
		return DriverFTD2XXDynWrapper.FreeLibrary();
	}

	private void EnsureDeviceHandle()
	{
		if (deviceHandle == IntPtr.Zero)
		{
			throw new ApplicationException(StringTable.DecodedString0());
		}
	}

	private void EnsureDriverAvailable()
	{
		if (!isDriverAvailable)
		{
			throw new ApplicationException(StringTable.DecodedString1());
		}
	}

	private void EnsureNotOpen()
	{
		if (isOpen)
		{
			throw new ApplicationException(StringTable.DecodedString2() + openedDeviceInfo.SerialNumber + StringTable.DecodedString3());
		}
	}

	public void Open(int deviceListIndex)
	{
		EnsureDriverAvailable();
		EnsureNotOpen();
		deviceHandle = DriverFTD2XXDynWrapper.Open(deviceListIndex);
		openedDeviceInfo = DriverFTD2XXDynWrapper.GetDeviceInfo(deviceHandle);
		DriverFTD2XXDynWrapper.SetLatencyTimer(deviceHandle, 2);
		// Set only after the handle, device info and latency timer calls all succeed, so a failed
		// open leaves it false.
		isOpen = true;
	}

	public void Open(FTOpenFlags flag, string deviceToOpen)
	{
		EnsureDriverAvailable();
		EnsureNotOpen();
		int source = 0;
		if (flag == FTOpenFlags.FT_OPEN_BY_LOCATION)
		{
			// For opening by location the text must be a decimal integer; Convert.ToInt32 throws a
			// FormatException on other text.
			source = Convert.ToInt32(deviceToOpen);
			deviceHandle = DriverFTD2XXDynWrapper.OpenEx((uint)flag, source);
		}
		else
		{
			deviceHandle = DriverFTD2XXDynWrapper.OpenEx((uint)flag, deviceToOpen);
		}
		openedDeviceInfo = DriverFTD2XXDynWrapper.GetDeviceInfo(deviceHandle);
		DriverFTD2XXDynWrapper.SetLatencyTimer(deviceHandle, 2);
		isOpen = true;
	}

	public bool IsOpen => isOpen;

	public void Close()
	{
		Close(throwException: true);
	}

	public void Close(bool throwException)
	{
		// Clearing the flag before setting the event lets the woken loop see it and leave. The 100
		// ms sleep gives the loop time before the event is closed.
		isReceiving = false;
		if (receiveEvent != null)
		{
			receiveEvent.Set();
		}
		openedDeviceInfo = null;
		Thread.Sleep(100);
		if (receiveEvent != null)
		{
			receiveEvent.Close();
		}
		// Handlers are dropped and the task reference is released; the task itself is not awaited.
		DataReceived = null;
		receiveTask = null;
		// With throwException false, a failing close is swallowed. Either way, finally marks the
		// object closed.
		try
		{
			DriverFTD2XXDynWrapper.Close(deviceHandle);
		}
		catch
		{
			if (throwException)
			{
				throw;
			}
		}
		finally
		{
			isOpen = false;
			deviceHandle = IntPtr.Zero;
		}
	}

	public void ResetDevice()
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.ResetDevice(deviceHandle);
	}

	public void SetDataCharacteristics(FTDataCharacteristicsDataBits dataBits, FTDataCharacteristicsStopBits stopBits, FTDataCharacteristicsParity parity)
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.SetDataCharacteristics(deviceHandle, (byte)dataBits, (byte)stopBits, (byte)parity);
	}

	public void SetTimeouts(int readTimeout, int writeTimeout)
	{
		EnsureReady();
		// Non-positive timeouts become 0 instead of wrapping when cast to uint; -1 would otherwise
		// become 4294967295.
		uint read = 0u;
		uint write = 0u;
		if (readTimeout > 0)
		{
			read = (uint)readTimeout;
		}
		if (writeTimeout > 0)
		{
			write = (uint)writeTimeout;
		}
		DriverFTD2XXDynWrapper.SetTimeouts(deviceHandle, read, write);
	}

	public void SetLatencyTimer(byte timerValue)
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.SetLatencyTimer(deviceHandle, timerValue);
	}

	public void SetBaudRate(int baudRate)
	{
		EnsureReady();
		// A non-positive rate is sent as 0 instead of wrapping when cast to uint.
		uint value = 0u;
		if (baudRate > 0)
		{
			value = (uint)baudRate;
		}
		DriverFTD2XXDynWrapper.SetBaudRate(deviceHandle, value);
	}

	public void SetFlowControl(FTFlowControl flag, byte xOnChar, byte xOffChar)
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.SetFlowControl(deviceHandle, (ushort)flag, xOnChar, xOffChar);
	}

	public FTModemStatusFlags GetModemStatus()
	{
		EnsureReady();
		return (FTModemStatusFlags)DriverFTD2XXDynWrapper.GetModemStatus(deviceHandle);
	}

	public byte[] Read(uint bytesToRead)
	{
		EnsureReady();
		return DriverFTD2XXDynWrapper.Read(deviceHandle, bytesToRead);
	}

	public byte[] Read()
	{
		EnsureReady();
		return DriverFTD2XXDynWrapper.ReadExisting(deviceHandle);
	}

	public byte ReadByte()
	{
		EnsureReady();
		return DriverFTD2XXDynWrapper.ReadByte(deviceHandle);
	}

	public int Write(string data)
	{
		EnsureReady();
		byte[] bytes = Encoding.ASCII.GetBytes(data);
		DriverFTD2XXDynWrapper.Write(deviceHandle, bytes);
		// Returns the string's character count, not a count reported by the driver.
		return data.Length;
	}

	public int Write(byte[] bytes)
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.Write(deviceHandle, bytes);
		// Returns the input length; the wrapper reports no count here.
		return bytes.Length;
	}

	public void Purge(FTPurgeFlags flag)
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.Purge(deviceHandle, (byte)flag);
	}

	public void Purge()
	{
		EnsureReady();
		// 3 is FT_PURGE_RX | FT_PURGE_TX, so both buffers are purged.
		DriverFTD2XXDynWrapper.Purge(deviceHandle, 3u);
	}

	public void SetDtr()
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.SetDtr(deviceHandle);
	}

	public void ClrDtr()
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.ClrDtr(deviceHandle);
	}

	public void SetRts()
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.SetRts(deviceHandle);
	}

	public void ClrRts()
	{
		EnsureReady();
		DriverFTD2XXDynWrapper.ClrRts(deviceHandle);
	}

	public void InitializeReceiveEventHandler(FTD2XXDataReceiveEventHandler handler)
	{
		EnsureReady();
		// Mask 1 is FT_EVENT_RXCHAR, so the event is signalled only when characters arrive, not on
		// modem status changes.
		uint mask = 1u;
		// The event starts unsignalled, so the loop waits for the driver's first signal.
		receiveEvent = new AutoResetEvent(initialState: false);
		DataReceived += handler;
		DriverFTD2XXDynWrapper.SetEventNotification(deviceHandle, mask, receiveEvent.SafeWaitHandle);
		isReceiving = true;
		// The loop runs on a task-pool thread until Close clears isReceiving.
		receiveTask = Task.Factory.StartNew(ReceiveLoop);
	}

	private void ReceiveLoop()
	{
		while (isReceiving)
		{
			try
			{
				// Wakes either when the driver signals arrival or when Close sets the event; the
				// flag check right after tells the two apart.
				receiveEvent.WaitOne();
				if (!isReceiving)
				{
					break;
				}
				FTD2XXDataReceivedEvntArgs fTD2XXDataReceivedEvntArgs = new FTD2XXDataReceivedEvntArgs();
				// A read failure does not end the loop: the handler gets event args with the error
				// message and no byte data.
				try
				{
					fTD2XXDataReceivedEvntArgs.ByteData = Read();
				}
				catch (Exception ex)
				{
					fTD2XXDataReceivedEvntArgs.ErrorMessage = ex.Message;
				}
				// Raised on the loop thread, so handlers do not run on the thread that called
				// InitializeReceiveEventHandler.
				this.DataReceived?.Invoke(this, fTD2XXDataReceivedEvntArgs);
			}
			catch (ThreadAbortException)
			{
				// Only ThreadAbortException is caught here; any other exception leaves the loop
				// and faults the task.
				isReceiving = false;
			}
		}
	}
}
