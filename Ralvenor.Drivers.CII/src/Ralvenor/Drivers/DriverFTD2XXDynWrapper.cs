using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using Core;
using StringData;

namespace Ralvenor.Drivers
{
    /// <summary>
    /// FTD2XX.dll wrapper
    /// </summary>
    public class DriverFTD2XXDynWrapper
    {
        // =============== DLL NAME ====================================================================
        /// <summary> Имя библиотеки x64 </summary>
        public const string LibraryNameX64 = "ftd2xx.dll";
        /// <summary> Имя библиотеки x86 </summary>
        public const string LibraryNameX86 = "ftd2xx.dll";

        // =============== STRUCTURES ==================================================================

        /// <summary> 
        /// Элемент списка FTDI устройств
        /// </summary>
        public class FTDeviceInfoListItem
        {
            public DriverFTD2XXDyn.DeviceInofListItemFlags Flags;
            public uint DeviceType;                  // the DeviceType member can take one of the values defined by the DeviceType enumeration.
            public uint ID;                          // For USB devices this contains the Product ID (PID) in the low word, and the Vendor ID (VID) in the high word. 
            public uint LocId;                       // For USB devices this contains the Location ID of the device. 
            public string SerialNumber;              // null-terminated string. 
            public string Description;               // null-terminated string. 
            public IntPtr Handle;
        };

        // =============== ENUMERATIONS ================================================================

        /// <summary>
        /// FTD2XX.dll ReturnCode
        /// </summary>
        private enum Status : uint
        {
            /// <summary> Операция выполнена успешно </summary>
            Ok = 0,
            InvalidHandle = 1,
            DeviceNotFound = 2,
            DeviceNotOpened = 3,
            IoError = 4,
            InsufficientResources = 5,
            InvalidParameter = 6,
            InvalidBaudRate = 7,
            DeviceNotOpenedForErase = 8,
            DeviceNotOpenedForWrite = 9,
            FailedToWriteDevice = 10,
            EepromReadFailed = 11,
            EepromWriteFailed = 12,
            EepromEraseFailed = 13,
            EepromNotPresent = 14,
            EepromNotProgrammed = 15,
            InvalidArgs = 16,
            NotSupported = 17,
            OtherError = 18
        };

        // =============== DELEGATES ===================================================================

        private delegate Status GetDeviceCountCall(ref uint lpdwNumDevs);

        private delegate Status OpenByIndexCall(Int32 iDevice, ref IntPtr pHandle);

        private delegate Status OpenExCall([MarshalAs(UnmanagedType.AsAny)] object pvArg1, uint dwFlags, ref IntPtr pHandle);

        private delegate Status CloseCall(IntPtr ftHandle);

        private delegate Status DeviceInfoCall(uint index, ref uint pFlags, ref uint pType, ref uint pID,
                                               ref uint pLocId, byte[] pSerialNumber, byte[] pDescription,
                                               IntPtr pftHandle);

        private delegate Status DeviceInfoByIndexCall(IntPtr ftHandle, ref uint lpdwDeviceType, ref uint lpdwID,
                                                      byte[] pcSerialNumber, byte[] pcDescription, IntPtr pvDummy);

        private delegate Status ReadCall(IntPtr ftHandle, byte[] lpBuffer, uint dwBytesToRead,
                                         ref uint lpdwBytesReturned);

        private delegate Status WriteCall(IntPtr ftHandle, byte[] lpBuffer, uint dwBytesToWrite,
                                          ref uint lpdwBytesWritten);

        private delegate Status ResetDeviceCall(IntPtr ftHandle);

        private delegate Status TimeoutsCall(IntPtr ftHandle, uint dwReadTimeout, uint dwWriteTimeout);

        private delegate Status BaudRateCall(IntPtr ftHandle, uint dwBaudRate);

        private delegate Status DataCharacteristicsCall(IntPtr ftHandle, byte uWordLength, byte uStopBits,
                                                        byte uParity);

        private delegate Status FlowControlCall(IntPtr ftHandle, ushort usFlowControl,
                                                byte uXon, byte uXoff);

        private delegate Status SetDtrCall(IntPtr ftHandle);

        private delegate Status ClrDtrCall(IntPtr ftHandle);

        private delegate Status SetRtsCall(IntPtr ftHandle);

        private delegate Status ClrRtsCall(IntPtr ftHandle);

        private delegate Status ModemStatusCall(IntPtr ftHandle, ref uint pdwModemStatus);

        private delegate Status QueueStatusCall(IntPtr ftHandle, ref uint lpdwAmountInRxQueue);

        private delegate Status QueueStatusDetailCall(IntPtr ftHandle, ref uint lpdwAmountInRxQueue,
                                                      ref uint lpdwAmountInTxQueue, ref uint lpdwEventStatus);

        private delegate Status ComPortNumberCall(IntPtr ftHandle, ref Int32 lpdwComPortNumber);

        private delegate Status EventNotificationCall(IntPtr ftHandle, uint dwEventMask, SafeHandle pvArg);

        private delegate Status LatencyTimerCall(IntPtr ftHandle, byte ucTimer);

        private delegate Status PurgeCall(IntPtr ftHandle, uint dwMask);

        private delegate Status DriverVersionCall(IntPtr ftHandle, ref uint lpdwDriverVersion);

        private delegate Status LibraryVersionCall(ref uint lpdwDriverVersion);


        // =============== FIELDS ================================================================

        static GetDeviceCountCall FT_CreateDeviceInfoList = null;
        static DeviceInfoCall FT_GetDeviceInfoList = null;
        static OpenByIndexCall FT_Open = null;
        static OpenExCall FT_OpenEx = null;
        static DeviceInfoByIndexCall FT_GetDeviceInfo = null;
        static CloseCall FT_Close = null;
        static QueueStatusCall FT_GetQueueStatus = null;
        static ReadCall FT_Read = null;
        static WriteCall FT_Write = null;
        static BaudRateCall FT_SetBaudRate = null;
        static TimeoutsCall FT_SetTimeouts = null;
        static DataCharacteristicsCall FT_SetDataCharacteristics = null;
        static FlowControlCall FT_SetFlowControl = null;
        static SetDtrCall FT_SetDtr = null;
        static ClrDtrCall FT_ClrDtr = null;
        static SetRtsCall FT_SetRts = null;
        static ClrRtsCall FT_ClrRts = null;
        static ModemStatusCall FT_GetModemStatus = null;
        static QueueStatusDetailCall FT_GetStatus = null;
        static ResetDeviceCall FT_ResetDevice = null;
        static ComPortNumberCall FT_GetComPortNumber = null;
        static LatencyTimerCall FT_SetLatencyTimer = null;
        static PurgeCall FT_Purge = null;
        static EventNotificationCall FT_SetEventNotification = null;
        static DriverVersionCall FT_GetDriverVersion = null;
        static LibraryVersionCall FT_GetLibraryVersion = null;


        /// <summary> Дескриптор библиотеки </summary>
        static private IntPtr _ptrDLL = IntPtr.Zero;
        /// <summary> Полный путь к библиотеке </summary>
        static private string _dllPathFileName = StringTable.DecodedString4();

        /// <summary> Счетчик загрузок библиотеки </summary>
        static private int _countFreeLibrary = -1;
        /// <summary> Общее количество FTDI устройств </summary>
        static private uint _numDevs = 0;


        // =============== METHODS ==================================================================

        /// <summary>
        /// Загрузка библиотеки и получение указателей на методы
        /// </summary>
        static public bool TryLoadLibrary()
        {
            bool success = true;
            try
            {
                if (_countFreeLibrary == -1)
                    LoadLibrary();
                else
                    _countFreeLibrary++;
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Выбор пути расположения библиотеки для 32 или 64 разрядов.
        /// Библиотека расположена в системной директории Windows
        /// </summary>
        static public void LoadLibrary()
        {
            string libPathFileName = StringTable.DecodedString4();
            if (Environment.Is64BitOperatingSystem)
            {
                string pathTo64bitLibrary = Environment.GetFolderPath(Environment.SpecialFolder.System);
                string pathTo32bitLibrary = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);

                if (Environment.Is64BitProcess)
                    libPathFileName = Path.GetFullPath(Path.Combine(pathTo64bitLibrary, StringTable.DecodedString5()));
                else
                    libPathFileName = Path.GetFullPath(Path.Combine(pathTo32bitLibrary, StringTable.DecodedString5()));
            }
            else
                libPathFileName = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), StringTable.DecodedString5()));

            // Проверить существует ли файл
            if (!File.Exists(libPathFileName))
                throw new System.IO.FileNotFoundException(String.Format(StringTable.DecodedString6(), libPathFileName));

            LoadLibrary(libPathFileName);
        }

        /// <summary>
        /// Загрузка библиотеки. Получение дескриптора библиотеки. Получение методов библиотеки
        /// </summary>
        /// <param name="libPathFileName">Полный путь к библиотеки</param>
        /// <exception cref="ApplicationException">Ошибка загрузки библиотеки</exception>
        static public void LoadLibrary(string libPathFileName)
        {
            _dllPathFileName = libPathFileName;

            // Получить handle библиотеки
            _ptrDLL = LibraryLoader.LoadLibrary(_dllPathFileName);
            if (_ptrDLL == IntPtr.Zero)
                throw new ApplicationException(String.Format(StringTable.DecodedString7(), _dllPathFileName));

            // Получить методы
            GetLibMethods();

            // Счетчик загрузок библиотеки ftd2xx
            _countFreeLibrary++;
        }

        /// <summary>
        /// Библиотека загружена ?
        /// </summary>
        static public bool IsLibraryLoaded { get { return _countFreeLibrary > -1; } }


        /// <summary>
        /// Загрузка методов библиотеки
        /// </summary>
        static private void GetLibMethods()
        {
            FT_CreateDeviceInfoList = 
                (GetDeviceCountCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString8()),
                                    typeof(GetDeviceCountCall));

            FT_GetDeviceInfoList =
                (DeviceInfoCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString9()),
                                    typeof(DeviceInfoCall));

            FT_Open =
                (OpenByIndexCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString11()),
                                    typeof(OpenByIndexCall));

            FT_OpenEx =
                (OpenExCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString12()),
                                    typeof(OpenExCall));

            FT_GetDeviceInfo =
                (DeviceInfoByIndexCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString10()),
                                    typeof(DeviceInfoByIndexCall));

            FT_Close =
                (CloseCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString13()),
                                    typeof(CloseCall));

            FT_Read =
                (ReadCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString14()),
                                    typeof(ReadCall));

            FT_Write =
                (WriteCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString15()),
                                    typeof(WriteCall));

            FT_SetBaudRate = 
                (BaudRateCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString16()),
                                    typeof(BaudRateCall));

            FT_SetTimeouts =
                (TimeoutsCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString18()),
                                    typeof(TimeoutsCall));

            FT_SetDataCharacteristics =
                (DataCharacteristicsCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString17()),
                                    typeof(DataCharacteristicsCall));

            FT_SetFlowControl =
                (FlowControlCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString19()),
                                    typeof(FlowControlCall));

            FT_SetDtr =
                (SetDtrCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString20()),
                                    typeof(SetDtrCall));

            FT_ClrDtr =
                (ClrDtrCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString21()),
                                    typeof(ClrDtrCall));

            FT_SetRts =
                (SetRtsCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString22()),
                                    typeof(SetRtsCall));

            FT_ClrRts =
                (ClrRtsCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString23()),
                                    typeof(ClrRtsCall));

            FT_GetModemStatus =
                (ModemStatusCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString24()),
                                    typeof(ModemStatusCall));

            FT_GetStatus =
                (QueueStatusDetailCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString28()),
                                    typeof(QueueStatusDetailCall));

            FT_GetQueueStatus =
                (QueueStatusCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString25()),
                                    typeof(QueueStatusCall));

            FT_ResetDevice =
                (ResetDeviceCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString33()),
                                    typeof(ResetDeviceCall));

            FT_GetComPortNumber =
                (ComPortNumberCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString30()),
                                    typeof(ComPortNumberCall));

            FT_Purge =
                (PurgeCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString31()),
                                    typeof(PurgeCall));

            FT_SetEventNotification =
                (EventNotificationCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString29()),
                                    typeof(EventNotificationCall));

            FT_GetDriverVersion =
                (DriverVersionCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString26()),
                                    typeof(DriverVersionCall));

            FT_GetLibraryVersion =
                (LibraryVersionCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString27()),
                                    typeof(LibraryVersionCall));

            FT_SetLatencyTimer =
                (LatencyTimerCall)Marshal.GetDelegateForFunctionPointer
                                    (GetMethodPtr(StringTable.DecodedString32()),
                                    typeof(LatencyTimerCall));

            // Обновить список устройств с подробным описанием
            GetDeviceInfoDetail();
        }

        /// <summary>
        /// Обновить список устройств с подробным описанием
        /// Вызывать только после подключении нового устройства USB порта FTDI
        /// </summary>
        static public void ReloadDeviceInfoList()
        {
            GetDeviceInfoDetail();
        }

        /// <summary>
        /// Очистка всех параметров
        /// </summary>
        static private void ClearParameters()
        {
            // Очистить библиотеку
            ClearLibMethods();
        }

        /// <summary>
        /// Очистка всех методов библиотеки
        /// </summary>
        static private void ClearLibMethods()
        {
            FT_CreateDeviceInfoList = null;
            FT_GetDeviceInfoList = null;
            FT_Open = null;
            FT_OpenEx = null;
            FT_GetDeviceInfo = null;
            FT_Close = null;
            FT_Read = null;
            FT_Write = null;
            FT_SetBaudRate = null;
            FT_SetTimeouts = null;
            FT_SetDataCharacteristics = null;
            FT_SetFlowControl = null;
            FT_SetDtr = null;
            FT_ClrDtr = null;
            FT_SetRts = null;
            FT_ClrRts = null;
            FT_GetModemStatus = null;
            FT_GetStatus = null;
            FT_GetQueueStatus = null;
            FT_ResetDevice = null;
            FT_GetComPortNumber = null;
            FT_Purge = null;
            FT_SetEventNotification = null;
            FT_GetDriverVersion = null;
            FT_GetLibraryVersion = null;
            FT_SetLatencyTimer = null;
        }

        /// <summary>
        /// Получить ссылку на метод библиотеки
        /// </summary>
        /// <param name="methodName">Имя метода</param>
        /// <returns>Ссылка на метод</returns>
        /// <exception cref="ApplicationException">Ошибка получения указателя</exception>
        static private IntPtr GetMethodPtr(string methodName)
        {
            IntPtr ptrMethod = LibraryLoader.GetProcAddress(_ptrDLL, methodName);
            if (ptrMethod == IntPtr.Zero)
                throw new ApplicationException(String.Format(StringTable.DecodedString34(), methodName, _dllPathFileName));
            return ptrMethod;
        }

        /// <summary>
        /// Освободить библиотеку из памяти
        /// </summary>
        /// <returns>Нет ошибок</returns>
        static public bool FreeLibrary()
        {
            if (_countFreeLibrary > -1)
                _countFreeLibrary--;

            if (_countFreeLibrary == -1 && _ptrDLL != IntPtr.Zero)
            {
                ClearParameters();
                return LibraryLoader.FreeLibrary(_ptrDLL);
            }

            // Библиотека ещё используется или не загружалась
            return true;
        }

        /// <summary>
        /// Список всех устройств FTDI
        /// </summary>
        static public FTDeviceInfoListItem[] DeviceInfoList { get { return _deviceInfoList.ToArray(); } }
        static private List<FTDeviceInfoListItem> _deviceInfoList;

        /// <summary>
        /// Количество устройств FTDI, подключенных к хосту
        /// </summary>
        static public uint NumberOfDevices { get { return _numDevs; } }

         /// <summary>
        /// Создает внутреннюю таблицу информации об устройствах, которая будет содержать информацию о каждом устройстве, доступном в настоящее время. 
        /// Информация включает тип устройства, указывает, доступно ли оно в данное время, и, если доступно, является ли оно отрытым.
        /// </summary>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_CreateDeviceInfoList</exception>
        static public void CreateDeviceInfoList()
        {
            Status retCode;
            if ((retCode = FT_CreateDeviceInfoList(ref _numDevs)) != Status.Ok)
                ThrowExeption(StringTable.DecodedString35(), StringTable.DecodedString4(), retCode);

            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Список подробной информации об устройствах (За одно обращение ко всем устройствам). 
        /// </summary>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetDeviceInfoList</exception>
        static public void GetDeviceInfoDetail()
        {
            Status retCode;
            // Обновить список устройств
            if ((retCode = FT_CreateDeviceInfoList(ref _numDevs)) != Status.Ok)
                ThrowExeption(StringTable.DecodedString35(), StringTable.DecodedString4(), retCode);

            _deviceInfoList = new List<FTDeviceInfoListItem>();
            for (uint i = 0; i < _numDevs; i++)
            {
                uint flags = 0;
                uint devType = 0;
                uint id = 0;
                uint locID = 0;
                byte[] serialNumber = new byte[16];
                byte[] description = new byte[64];
                IntPtr handle = IntPtr.Zero;

                if ((retCode = FT_GetDeviceInfoList(i, ref flags, ref devType, ref id,
                                                   ref locID, serialNumber, description, handle)) != Status.Ok)
                    ThrowExeption(StringTable.DecodedString36(), StringTable.DecodedString4(), retCode);

                FTDeviceInfoListItem deviceInfoList = new FTDeviceInfoListItem();
                deviceInfoList.Flags = (DriverFTD2XXDyn.DeviceInofListItemFlags)flags;
                deviceInfoList.DeviceType = devType;
                deviceInfoList.ID = id;
                deviceInfoList.LocId = locID;
                deviceInfoList.SerialNumber = ConvertByteArrayIntoString(serialNumber);
                deviceInfoList.Description = ConvertByteArrayIntoString(description);
                deviceInfoList.Handle = handle;

                _deviceInfoList.Add(deviceInfoList);
            }
        }

        /// <summary>
        /// Открыть устройство FTDI по его индексу в списке DeviceList
        /// </summary>
        /// <param name="deviceListIndex">Индекс в списке DeviceList</param>
        /// <returns>Ссылка на ftHandle - дескриптор открытого устройства</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Open</exception>
        static public IntPtr Open(int deviceListIndex)
        {
            Status retCode;
            IntPtr ftHandle = IntPtr.Zero;
            if ((retCode = FT_Open(deviceListIndex, ref ftHandle)) != Status.Ok)
                ThrowExeption(StringTable.DecodedString37(), StringTable.DecodedString4(), retCode);
            return ftHandle;
        }

        /// <summary>
        /// Открытие и возврат ссылки на устройство.
        /// </summary>
        /// <param name="openFlag">Флаг открытия устройства</param>
        /// <param name="deviceIdentifier">Указатель на пользовательский массив, содержащий строку завершается нулем.</param>
        /// <returns>Ссылка на ftHandle - дескриптор открытого устройства</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_OpenEx</exception>
        static public IntPtr OpenEx(uint openFlag, object deviceIdentifier)
        {
            Status retCode;
            IntPtr ftHandle = IntPtr.Zero;
            if ((retCode = FT_OpenEx(deviceIdentifier, openFlag, ref ftHandle)) != Status.Ok)
                ThrowExeption(StringTable.DecodedString38(), StringTable.DecodedString4(), retCode);
            return ftHandle;
        }

        /// <summary>
        /// Получение информации об устройстве
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetDeviceInfo</exception>
        static public FTDeviceInfoListItem GetDeviceInfo(IntPtr ptrDevice)
        {
            CheckOpenDevice(ptrDevice, StringTable.DecodedString39());

            Status retCode;
            uint pType = 0;
            uint pID = 0;
            uint pLocId = 0;
            byte[] pSerialNumber = new byte[16];
            byte[] pDescription = new byte[64];

            if ((retCode = FT_GetDeviceInfo(ptrDevice, ref pType, ref pID, pSerialNumber, pDescription,
                                            IntPtr.Zero)) != Status.Ok)
                ThrowExeption(StringTable.DecodedString36(), StringTable.DecodedString4(), retCode);

            return new FTDeviceInfoListItem()
            { Flags = DriverFTD2XXDyn.DeviceInofListItemFlags.DeviceCurrent,
                DeviceType = pType,
                ID = pID,
                LocId = pLocId,
                SerialNumber = ConvertByteArrayIntoString(pSerialNumber),
                Description = ConvertByteArrayIntoString(pDescription),
                Handle = IntPtr.Zero
            };
        }

        /// <summary>
        /// Закрытие устройства с указанным ссылкой
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Close</exception>
        static public void Close(IntPtr ptrDevice)
        {
            CheckOpenDevice(ptrDevice, StringTable.DecodedString40());
            Status retCode;
            if ((retCode = FT_Close(ptrDevice)) != Status.Ok)
                ThrowExeption(StringTable.DecodedString40(), StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Получить текущий статус RX
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Общее количество байтов, доступных для чтения из очереди приема Rx драйвера D2XX</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetStatus</exception>
        static public UInt32 GetStatusRXQueue(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString41();
            CheckOpenDevice(ptrDevice, methodName);

            uint dwRxBytes = 0;
            uint dwTxBytes = 0;
            uint dwEventStatus = 0;
            Status retCode;
            if ((retCode = FT_GetStatus(ptrDevice, ref dwRxBytes, ref dwTxBytes,
                                            ref dwEventStatus)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return dwRxBytes;
        }

        /// <summary>
        /// Получить текущий статус TX
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Количество байтов в очереди передачи Tx драйвера D2XX</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetStatus</exception>
        static public UInt32 GetStatusTXQueue(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString42();
            CheckOpenDevice(ptrDevice, methodName);

            UInt32 dwRxBytes = 0;
            UInt32 dwTxBytes = 0;
            UInt32 dwEventStatus = 0;
            Status retCode;
            if ((retCode = FT_GetStatus(ptrDevice, ref dwRxBytes, ref dwTxBytes,
                                            ref dwEventStatus)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return dwTxBytes;
        }

        /// <summary>
        /// Получить значение EventDWord
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Текущее состояние событий драйвера D2XX</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetStatus</exception>
        static public UInt32 GetStatusEvent(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString43();
            CheckOpenDevice(ptrDevice, methodName);

            uint dwRxBytes = 0;
            uint dwTxBytes = 0;
            uint dwEventStatus = 0;
            Status retCode;
            if ((retCode = FT_GetStatus(ptrDevice, ref dwRxBytes, ref dwTxBytes,
                                            ref dwEventStatus)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return dwEventStatus;
        }

        /// <summary>
        /// Прочитать доступный блок байтов из приемного буфера устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Массив данных, принятых из устройства</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Read</exception>
        static public byte[] ReadExisting(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString44();
            CheckOpenDevice(ptrDevice, methodName);

            Status retCode;
            uint dwRxBytes = 0;
            uint dwTxBytes = 0;
            uint dwEventStatus = 0;
            uint dwBytesReturned = 0;

            // Read how many bytes available
            if ((retCode = FT_GetStatus(ptrDevice, ref dwRxBytes, ref dwTxBytes,
                                            ref dwEventStatus)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString28(), retCode);

            byte[] dwaReadData = new byte[(Int32)dwRxBytes];
            if ((retCode = FT_Read(ptrDevice, dwaReadData, (uint)dwRxBytes, ref dwBytesReturned)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            if (dwRxBytes != dwBytesReturned)
                ThrowExeption(methodName, StringTable.DecodedString45(), retCode);

            return dwaReadData;
        }

        /// <summary>
        /// Блокирует поток до тех пор, пока байты данных не будут прочитаны из ftdi драйвера устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="bytesToRead">Количество байтов для чтения</param>
        /// <returns>Байты данных, принятые из устройства</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Read или прочитано меньше байтов</exception>
        static public byte[] Read(IntPtr ptrDevice, uint bytesToRead)
        {
            string methodName = StringTable.DecodedString46();
            CheckOpenDevice(ptrDevice, methodName);

            Status retCode;
            uint dwBytesReturned = 0;
            byte[] bytes = new byte[bytesToRead];

            if ((retCode = FT_Read(ptrDevice, bytes, bytesToRead, ref dwBytesReturned)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            if (bytesToRead != dwBytesReturned)
                ThrowExeption(methodName, StringTable.DecodedString45(), retCode);

            return bytes;
        }

        /// <summary>
        /// Блокирует поток до тех пор, пока байт данных не будет прочитан из ftdi драйвера устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Один байт, считанный из устройства</returns>
        /// <exception cref="TimeoutException">Время ожидания истекло</exception>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Read</exception>
        static public byte ReadByte(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString47();
            CheckOpenDevice(ptrDevice, methodName);

            Status retCode;
            uint dwBytesReturned = 0;
            byte[] oneByte = new byte[1];
            if ((retCode = FT_Read(ptrDevice, oneByte, 1, ref dwBytesReturned)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            if (1 != dwBytesReturned)
                throw new TimeoutException(String.Format(StringTable.DecodedString48(), methodName, StringTable.DecodedString45(), retCode.ToString()));

            return oneByte[0];
        }

        /// <summary>
        /// Записать массив байт в драйвер устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="bytes">Массив данных для записи</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Write</exception>
        static public void Write(IntPtr ptrDevice, byte[] bytes)
        {
            string methodName = StringTable.DecodedString49();
            CheckOpenDevice(ptrDevice, methodName);

            Status retCode;
            UInt32 writeBytes = (UInt32)bytes.Length;
            uint dwBytesReturned = 0;
            if ((retCode = FT_Write(ptrDevice, bytes, writeBytes, ref dwBytesReturned)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            if (writeBytes != dwBytesReturned)
                ThrowExeption(methodName, StringTable.DecodedString50(), retCode);
        }


        /// <summary>
        /// Устанавливает значение таймера задержки ftdi драйвера устройства в миллисекундах
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="timeInMS">Значение таймера задержки в миллисекундах</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetLatencyTimer</exception>
        static public void SetLatencyTimer(IntPtr ptrDevice, byte timeInMS)
        {
            string methodName = StringTable.DecodedString51();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetLatencyTimer(ptrDevice, timeInMS)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }


        /// <summary>
        /// Устанавливает время ожидания для RX/TX     
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="readTimeout">Таймаут чтения</param>
        /// <param name="writeTimeout">Таймаут записи</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetTimeouts</exception>
        static public void SetTimeouts(IntPtr ptrDevice, uint readTimeout, uint writeTimeout)
        {
            string methodName = StringTable.DecodedString52();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetTimeouts(ptrDevice, readTimeout, writeTimeout)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Устанавливает скорость передачи данных для устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="baudRate">Устанавливаемая скорость обмена</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetBaudRate</exception>
        static public void SetBaudRate(IntPtr ptrDevice, uint baudRate)
        {
            string methodName = StringTable.DecodedString53();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetBaudRate(ptrDevice, baudRate)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Устанавливает характеристики данных для устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="dataBits">Устанавливаемое количество бит данных</param>
        /// <param name="stopBits">Устанавливаемое количество стоп-битов</param>
        /// <param name="dataParity">Устанавливаемый бит чётности</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetDataCharacteristics</exception>
        static public void SetDataCharacteristics(IntPtr ptrDevice, byte dataBits, byte stopBits, byte dataParity)
        {
            string methodName = StringTable.DecodedString54();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetDataCharacteristics(ptrDevice, dataBits, stopBits, dataParity)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Устанавливает управление потоком для устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="flowControl">Устанавливаемая величина контроля потока</param>
        /// <param name="xon">Символ включения (Character to signal Xon)</param>
        /// <param name="xoff">Символ выключения (Character to signal Xoff)</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetFlowControl</exception>
        static public void SetFlowControl(IntPtr ptrDevice, ushort flowControl, byte xon, byte xoff)
        {
            string methodName = StringTable.DecodedString55();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetFlowControl(ptrDevice, flowControl, xon, xoff)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }


        /// <summary>
        /// Устанавливает DTR-сигнал
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        static public void SetDtr(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString56();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetDtr(ptrDevice)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Сбрасывает DTR-сигнал
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_ClrDtr</exception>
        static public void ClrDtr(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString57();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_ClrDtr(ptrDevice)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Устанавливает RTS-сигнал
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetRts</exception>
        static public void SetRts(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString58();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetRts(ptrDevice)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Сбрасывает RTS-сигнал
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_ClrRts</exception>
        static public void ClrRts(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString59();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_ClrRts(ptrDevice)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Прочитать состояние модемных линий устройства (младший байт статуса)
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Статус линий сигнала модемной шины</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetModemStatus</exception>
        static public UInt32 GetModemStatus(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString60();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            uint status = 0;
            if ((retCode = FT_GetModemStatus(ptrDevice, ref status)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return status & 0xff;
        }

        /// <summary>
        /// Метод получения статуса состояния линии в драйвере FTD2XX (второй байт статуса)
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Статус состояния линии</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetModemStatus</exception>
        static public UInt32 GetLineStatus(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString61();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            uint status = 0;
            if ((retCode = FT_GetModemStatus(ptrDevice, ref status)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return (status >> 8) & 0xff;
        }

        /// <summary>
        /// Возвращает число байт, которые находятся в приемном буфере устройства.
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Байты в приемном буфере устройства</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetQueueStatus</exception>
        static public UInt32 GetQueueStatus(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString62();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            uint dwRxBytes = 0;
            if ((retCode = FT_GetQueueStatus(ptrDevice, ref dwRxBytes)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return dwRxBytes;
        }

        /// <summary>
        /// Сброс устройства
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_ResetDevice</exception>
        static public void ResetDevice(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString63();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_ResetDevice(ptrDevice)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Получить номер COM-порта (VCP), который присвоен устройствам, поддерживаемым драйверами VCP (например, USB-UART FT232).
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <returns>Значения COM-порта (VCP)</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetComPortNumber</exception>
        static public Int32 GetComPortNumber(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString64();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            Int32 comPortNumber = -1;
            if ((retCode = FT_GetComPortNumber(ptrDevice, ref comPortNumber)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return comPortNumber;
        }

        /// <summary>
        /// Очищает передачу и/или прием буфера устройства.
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="mask">Значение определяет буфер для очистки: PURGE_RX, PURGE_TX)</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_Purge</exception>
        static public void Purge(IntPtr ptrDevice, uint mask)
        {
            string methodName = StringTable.DecodedString65();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_Purge(ptrDevice, mask)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

        /// <summary>
        /// Устанавливает условия, которые вызовут событие драйвера D2XX.
        /// </summary>
        /// <param name="ptrDevice">Указатель на устройство</param>
        /// <param name="eventMask">Условие, которые вызовут событие</param>
        /// <param name="handle">Дескриптор события</param>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_SetEventNotification</exception>
        static public void SetEventNotification(IntPtr ptrDevice, uint eventMask, SafeHandle handle)
        {
            string methodName = StringTable.DecodedString66();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            if ((retCode = FT_SetEventNotification(ptrDevice, eventMask, handle)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
        }

         /// <summary>
         /// Получить версию драйвера FTDIChip
         /// </summary>
         /// <param name="ptrDevice">Указатель на устройство</param>
         /// <returns>Версия драйвера (4-байтовое число)</returns>
         /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetDriverVersion</exception>
        static public UInt32 GetDriverVersion(IntPtr ptrDevice)
        {
            string methodName = StringTable.DecodedString67();
            CheckOpenDevice(ptrDevice, methodName);
            Status retCode;
            uint version = 0;
            if ((retCode = FT_GetDriverVersion(ptrDevice, ref version)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return version;
        }

        /// <summary>
        /// Получить версию библиотеки FTDIChip
        /// </summary>
        /// <returns>Версия библиотеки (4-байтовое число)</returns>
        /// <exception cref="ApplicationException">Ошибка вызова метода FT_GetLibraryVersion</exception>
        static public uint GetLibraryVersion()
        {
            string methodName = StringTable.DecodedString68();
            Status retCode;
            uint dwLibraryVersion = 0;
            if ((retCode = FT_GetLibraryVersion(ref dwLibraryVersion)) != Status.Ok)
                ThrowExeption(methodName, StringTable.DecodedString4(), retCode);
            return dwLibraryVersion;
        }


        /// <summary>
        /// Исключить вызов метода c неверным указателем
        /// IntPtr ftHandle - если он равен IntPtr.Zero, то генерируется ошибка
        /// </summary>
        /// <param name="ftHandle">Указатель на устройство</param>
        /// <param name="methodName">Имя метода</param>
        static private void CheckOpenDevice(IntPtr ftHandle, string methodName)
        {
            if (ftHandle == IntPtr.Zero)
                ThrowExeption(methodName, StringTable.DecodedString69(), Status.InvalidHandle);
        }

        /// <summary>
        /// Преобразовать массив байт в строку ASCII
        /// Конец строки - 0x00
        /// </summary>
        /// <param name="value">Массив байт значения строки </param>
        /// <returns>Строка ASSII</returns>
        static string ConvertByteArrayIntoString(byte[] value)
        {
            int lenght = 0;
            foreach (byte chr in value)
            {
                if (chr == 0x00) break;
                lenght++;
            }
            return System.Text.Encoding.ASCII.GetString(value, 0, lenght);
        }

        /// <summary>
        /// Генерация исключения
        /// </summary>
        /// <param name="methodName">Имя метода</param>
        /// <param name="methodFuncName">Имя функции метода</param>
        /// <param name="retCode">Код ошибки</param>
        static private void ThrowExeption(string methodName, string methodFuncName, Status retCode)
        {
            throw new ApplicationException(String.Format(StringTable.DecodedString48(), methodName, methodFuncName, retCode.ToString()));
        }
    }
}
