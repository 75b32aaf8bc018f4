/*
 * Runs the MQTT physical layer against a broker that MqttPhysicalIO starts itself on a free
 * loopback port. A separate MQTTnet client publishes, and the driver side either reads and decodes
 * a frame from the CII topic or buffers nothing from other topics. The last test checks that
 * MqttLibClient stays disconnected after Dispose. The class is in the Driver collection, so it
 * never runs in parallel with DriverTests.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Core;
using DlmsReceiving;
using MQTTnet;
using Ralvenor.Drivers.CII.Helpers;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Drivers.CII.Physical.MqttLib;
using Ralvenor.Drivers.CII.Physical.Model;
using Xunit;

namespace Ralvenor.Tests
{
    [Collection("Driver")]
    public class MqttTests
    {
        /// <summary>
        /// The port is chosen once per process and reused by every test, each of which closes its
        /// IO in finally or right away.
        /// </summary>
        private static readonly int Port = FreePort();

        /// <summary>
        /// Binding to port 0 lets the OS pick a free port, and the listener is stopped at once so
        /// the broker can bind it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Each publish uses a new client that connects, publishes one message and disconnects, so
        /// nothing stays open between tests.
        /// </summary>
        private static async Task PublishAsync(string topic, byte[] payload)
        {
            using var client = new MqttClientFactory().CreateMqttClient();
            await client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", Port).WithClientId("meter-interface").Build());
            await client.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(payload).Build());
            await client.DisconnectAsync();
        }

        /// <summary>
        /// StartMessageBroker must run before OpenCommunication so the driver's client has a broker
        /// to connect to; a new GUID in the ClientId keeps the client ids distinct.
        /// </summary>
        private static MqttPhysicalIO OpenWithIntegratedBroker()
        {
            var physicalIO = new MqttPhysicalIO();
            physicalIO.Setup(new PhysicalSettingsMqtt { Server = "127.0.0.1", Port = Port, ClientId = "driver-" + Guid.NewGuid(), StartBroker = true });
            physicalIO.StartMessageBroker();
            physicalIO.OpenCommunication();
            Assert.True(physicalIO.IsConnected());
            return physicalIO;
        }

        [Fact]
        public async Task FramePublishedOnTheCiiTopicIsReadAndDecoded()
        {
            var physicalIO = OpenWithIntegratedBroker();
            try
            {
                // The frame is published before the receiver exists, so MqttPhysicalIO must buffer
                // it until ReceiveMessage reads it.
                await PublishAsync("RalvenorInterface/4711/CiiMessage", CiiFrames.Hdlc(CiiFrames.DataNotification(8642)));

                var receiver = new DlmsReceiver(physicalIO);
                receiver.ConfigureEncryption(new DlmsSettingsEncryption(), false);
                Assert.Equal(ReceiveResultType.Passed, receiver.ReceiveMessage());
                Assert.Equal(DecodeResultType.PassedFullMessage, receiver.DecodeMessage());
                Assert.Equal(8642u, DriverTests.PushedValues(receiver.CurrentMessage)[1].RawValue);
            }
            finally
            {
                physicalIO.CloseCommunication();
            }
        }

        [Fact]
        public async Task OtherTopicsAreNotBufferedAndReadingTimesOut()
        {
            var physicalIO = OpenWithIntegratedBroker();
            try
            {
                await PublishAsync("RalvenorInterface/4711/Status", new byte[] { 0x7E, 0x7E });
                // The delay lets the broker deliver the Status message before the test checks that
                // nothing was buffered.
                await Task.Delay(300);

                Assert.False(physicalIO.IsRxDataReceived());
                // With nothing buffered, ReceiveExactEx throws ApplicationException once its
                // timeout of 200 runs out.
                Assert.Throws<ApplicationException>(() => physicalIO.ReceiveExactEx(2, 200));
            }
            finally
            {
                physicalIO.CloseCommunication();
            }
        }

        [Fact]
        public async Task DisposedClientDoesNotReconnect()
        {
            // The new client still connects after CloseCommunication, which shows that the broker
            // keeps running once the IO is closed.
            OpenWithIntegratedBroker().CloseCommunication();
            var client = new MqttLibClient();
            // A reconnect delay of 0 means any reconnect would happen at once, so the wait after
            // Dispose would reveal it.
            await client.StartClientAsync(new PhysicalSettingsMqtt { Server = "127.0.0.1", Port = Port, ClientId = "driver-" + Guid.NewGuid(), MqttReconnectDelaySec = 0 }, new List<string>(), true);
            Assert.True(client.IsConnected());

            client.Dispose();
            // 500 ms is long enough for an immediate reconnect to have shown up.
            await Task.Delay(500);
            Assert.False(client.IsConnected());
        }
    }
}
