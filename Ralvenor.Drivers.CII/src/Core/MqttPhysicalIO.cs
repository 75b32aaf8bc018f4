/*
 * Collects the payloads of messages on the CII message topic into one shared byte buffer, in
 * arrival order. ReceiveExactEx takes exact-length chunks from the front of that buffer, waiting
 * on the buffer's monitor until enough bytes arrive or the timeout runs out. The MQTT receive
 * callback appends to the buffer under the same lock, wakes any waiting reader and then raises
 * OnRxDataReceived. Setup must run before StartMessageBroker and OpenCommunication, because both
 * read the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Interfaces;
using Ralvenor.Drivers.CII.Physical.Model;
using Ralvenor.Drivers.CII.Physical.MqttLib;
using Ralvenor.Libraries.Helpers;

namespace Core
{
    /// <summary>
    /// Physical layer over MQTT: the payloads published on the CII message topic, in order, as one byte stream.
    /// </summary>
    internal class MqttPhysicalIO : IPhysicalIO
    {
        private readonly List<byte> rxBuffer = new List<byte>();

        private PhysicalSettingsMqtt settings;

        private MqttLibClient client;

        public event EventHandler OnRxDataReceived;

        public PhysicalIoType PhysIoType => PhysicalIoType.Mqtt;

        public void Setup(PhysicalSettingsBase settings)
        {
            // A settings object of any other type leaves this field null.
            this.settings = settings as PhysicalSettingsMqtt;
        }

        /// <summary>
        /// Starts the integrated broker on the settings' port when the settings ask for it.
        /// </summary>
        public void StartMessageBroker()
        {
            if (settings.StartBroker)
            {
                // Blocks the calling thread until the asynchronous broker start has finished.
                MqttLibServer.Instance.StartServerAsync(settings).GetAwaiter().GetResult();
            }
        }

        public void OpenCommunication()
        {
            client = new MqttLibClient();
            // The handler is attached before the client starts, so it is already in place when the
            // topic subscription becomes active.
            client.OnMessageReceived += OnMessageReceived;
            client.StartClientAsync(settings, new List<string> { MqttTopicNames.CiiMessageTopic }, true).GetAwaiter().GetResult();
        }

        public void CloseCommunication()
        {
            client?.DisconnectAsync().GetAwaiter().GetResult();
            client = null;
            // Drops buffered bytes so that a later open does not start with data from the old
            // connection.
            DiscardIncommingData(0);
        }

        public bool IsConnected()
        {
            // Returns false before the first open and after a close, when there is no client.
            return client?.IsConnected() ?? false;
        }

        public bool IsRxDataReceived()
        {
            lock (rxBuffer)
            {
                return rxBuffer.Count > 0;
            }
        }

        public byte[] ReceiveExactEx(int bytesToRead, int timeout = 2000)
        {
            var watch = Stopwatch.StartNew();
            lock (rxBuffer)
            {
                // Monitor.Wait releases the lock while waiting, and the remaining time is worked
                // out again on each wake-up, so the total wait stays within the timeout. For
                // example, with a timeout of 2000 and 6 bytes wanted: if 5 bytes are present at
                // 1500 ms, the next wait is 500 ms, and the call throws if the buffer is still
                // short after that.
                while (rxBuffer.Count < bytesToRead)
                {
                    int remainingMs = timeout - (int)watch.ElapsedMilliseconds;
                    if (remainingMs <= 0)
                    {
                        throw new ApplicationException($"Timeout: {bytesToRead} bytes expected, {rxBuffer.Count} received over MQTT.");
                    }
                    Monitor.Wait(rxBuffer, remainingMs);
                }
                // Bytes beyond the requested count stay in the buffer for the next call.
                byte[] data = rxBuffer.GetRange(0, bytesToRead).ToArray();
                rxBuffer.RemoveRange(0, bytesToRead);
                return data;
            }
        }

        public void DiscardIncommingData(int durationMs)
        {
            lock (rxBuffer)
            {
                rxBuffer.Clear();
            }
        }

        private void OnMessageReceived(object sender, MqttMsgModel message)
        {
            if (!message.Topic.IsEqualToSubscribedTopic(MqttTopicNames.CiiMessageTopic))
            {
                return;
            }
            lock (rxBuffer)
            {
                rxBuffer.AddRange(message.PayloadBytes);
                // Wakes every waiting reader so that each one checks the byte count again.
                Monitor.PulseAll(rxBuffer);
            }
            // Raised after the lock is released, so handlers do not run while the buffer is held.
            OnRxDataReceived?.Invoke(this, EventArgs.Empty);
        }
    }
}
