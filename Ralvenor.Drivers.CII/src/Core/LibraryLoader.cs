/*
 * Declares kernel32 imports for loading a native library, finding an exported function by name and
 * releasing the library, plus the internal contract a DLMS session exposes.
 */
using System;
using System.Runtime.InteropServices;

namespace Core {
    internal static class LibraryLoader {
        /// <summary>
        /// Returns IntPtr.Zero on failure; the handle goes to GetProcAddress and later FreeLibrary.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        internal static extern IntPtr GetProcAddress(IntPtr module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr module);
    }

    internal interface IDlmsSession {
        Ralvenor.Drivers.CII.Model.DlmsMessageDTO CurrentMessage { get; }

        void ConfigureEncryption(Ralvenor.Drivers.CII.Model.DlmsSettingsEncryption encryptionSettings, bool enable);

        Ralvenor.Drivers.CII.Helpers.ReceiveResultType ReceiveMessage();

        Ralvenor.Drivers.CII.Helpers.DecodeResultType DecodeMessage();
    }
}
