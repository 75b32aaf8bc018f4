/*
 * Contract for physical transports: configured with Setup, then opened and closed; arriving bytes
 * are signalled by OnRxDataReceived or polled via IsRxDataReceived, and ReceiveExactEx reads a
 * given count, waiting 2000 ms by default.
 */
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Physical.Model;
using System;

namespace Ralvenor.Drivers.CII.Interfaces
{
    /// <summary>
    /// Common interface for all physical layers
    /// </summary>
    public interface IPhysicalIO
    {
        event EventHandler? OnRxDataReceived;
        PhysicalIoType PhysIoType { get; }
        void Setup(PhysicalSettingsBase settings);
        void OpenCommunication();
        void CloseCommunication();
        bool IsConnected();
        bool IsRxDataReceived();
        byte[]? ReceiveExactEx(int bytesToRead, int timeout = 2000);
        void DiscardIncommingData(int durationMs);
    }
}
