/*
 * Wraps an MQTTnet client that connects to the broker given in PhysicalSettingsMqtt, subscribes to
 * a fixed list of topics on every connect, publishes text or byte payloads at exactly-once QoS,
 * and raises incoming messages as MqttMsgModel events. StartClientAsync must run first: it stores
 * the settings and topics, builds the options, attaches the connected, message and disconnected
 * handlers, and makes one connect attempt. Each successful connect, including reconnects started
 * from the disconnected handler, resubscribes all topics and then raises OnServerConnected.
 * DisconnectAsync and Dispose set _stopReconnecting so that the disconnected handler stops
 * retrying.
 */
using MQTTnet;
using NLog;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Buffers;
using Ralvenor.Drivers.CII.Physical.Model;
using System.Threading;
using Ralvenor.Libraries.Helpers;
using static Ralvenor.Libraries.Helpers.ExtensionMethods;

namespace Ralvenor.Drivers.CII.Physical.MqttLib
{
    /// <summary>
    /// For info, see 
    ///   https://github.com/dotnet/MQTTnet/wiki/Client
    ///   https://github.com/dotnet/MQTTnet/blob/master/Samples/Client/Client_Connection_Samples.cs
    ///   https://github.com/dotnet/MQTTnet/blob/master/Source/MQTTnet.Client/MqttClient.cs
    /// </summary>
    public class MqttLibClient : IDisposable
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        public event EventHandler OnServerConnected;
        public event EventHandler<MqttMsgModel> OnMessageReceived;

        private IMqttClient _client;
        private MqttClientOptions _mqttClientOptions;
        private PhysicalSettingsMqtt _settings;
        private List<string> _subscribeTopics;
        /// <summary>
        /// Passed as the semantic argument to every log.Write call in the class.
        /// </summary>
        private const string mqttLibSemantic = "MqttClient";
        /// <summary>
        /// Set false by StartClientAsync and true by DisconnectAsync and Dispose, and read by the
        /// disconnected handler to decide whether to reconnect.
        /// </summary>
        private bool _stopReconnecting;

        public async Task StartClientAsync(PhysicalSettingsMqtt settings, List<string> subscribeTopics, bool throwExceptionOnError)
        {
            try
            {
                log.Write(LogLevel.Info, "Start mqtt", mqttLibSemantic, LogDirectionType.Bidirectional);
                _settings = settings;
                _subscribeTopics = subscribeTopics;
                _stopReconnecting = false;
                // The options are kept in a field so that the disconnected handler reconnects with
                // the same client id, server, port and timeout.
                _mqttClientOptions = new MqttClientOptionsBuilder()
                    .WithClientId(_settings.ClientId)
                    .WithTcpServer(_settings.Server, _settings.Port)
                    .WithTimeout(TimeSpan.FromSeconds(_settings.MqttComTimeoutSec))
                    .Build();
               _client = new MqttClientFactory().CreateMqttClient();
               // The handlers are attached before the first ConnectAsync so that the first connect
               // already triggers the subscriptions.
               _client.ConnectedAsync += OnMqttClientConnected;
               _client.ApplicationMessageReceivedAsync += MqttClient_ApplicationMessageReceived;
               _client.DisconnectedAsync += OnMqttClientDisconnected;
               await _client.ConnectAsync(_mqttClientOptions, CancellationToken.None); //do 1 try
            }
            catch (Exception ex)
            {
                //note: yes - this is then the first exception, after that, automatic reconnecting is started
                log.Error(ex);
                // When throwExceptionOnError is false, a failed first connect is only logged and
                // the method returns normally, with _client created but not connected.
                if (throwExceptionOnError) throw ex; //on first connect only
            }
        }

        public async Task PublishAsync(string topic, string payload, bool throwExceptionOnError)
        {
            // Both overloads build the message the same way and differ only in payload type, and
            // every publish uses QoS level 2.
            var message = new MqttApplicationMessageBuilder()
                      .WithTopic(topic)
                      .WithPayload(payload)
                      .WithQualityOfServiceLevel(MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce)
                      .Build();

            await InternalPublishAsync(message, throwExceptionOnError);
        }
        public async Task PublishAsync(string topic, byte[] payload, bool throwExceptionOnError)
        {
            var message = new MqttApplicationMessageBuilder()
                      .WithTopic(topic)
                      .WithPayload(payload)
                      .WithQualityOfServiceLevel(MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce)
                      .Build();

            await InternalPublishAsync(message, throwExceptionOnError);
        }


        private async Task InternalPublishAsync(MqttApplicationMessage message, bool throwExceptionOnError)
        {
            try
            {
                // This requires StartClientAsync to have run, because _client is null before then.
                await _client.PublishAsync(message, CancellationToken.None);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                if (throwExceptionOnError) throw ex; //client application may want this exception
            }
        }


        public bool IsConnected()
        {
            // Returns false before StartClientAsync has created the client.
            return _client?.IsConnected ?? false;
        }

        public async Task DisconnectAsync()
        {
            // The flag is set before disconnecting so that the disconnected handler raised by this
            // call returns without reconnecting.
            _stopReconnecting = true;
            if (_client != null) await _client.DisconnectAsync();
        }


        private async Task OnMqttClientConnected(MqttClientConnectedEventArgs e)
        {
            await SubscribeAllAsync();
        }

        private async Task SubscribeAllAsync()
        {
            log.Write(LogLevel.Debug, $"Subscribe to {mqttLibSemantic}...", mqttLibSemantic, LogDirectionType.Bidirectional);
            // Topics are subscribed one at a time in list order, each with default filter options,
            // so an exception from any subscribe ends the loop and OnServerConnected is not
            // raised.
            foreach (string subTopic in _subscribeTopics)
            {
                await _client.SubscribeAsync(new MqttTopicFilterBuilder().WithTopic(subTopic).Build());
                log.Write(LogLevel.Debug, $"{mqttLibSemantic} subscribed topic '{subTopic}'", mqttLibSemantic, LogDirectionType.Bidirectional);
            }
            // The event is raised with null event args.
            OnServerConnected?.Invoke(this, null);
        }


        private async Task OnMqttClientDisconnected(MqttClientDisconnectedEventArgs e)
        {
            try
            {
                if (_stopReconnecting)
                {
                    return;
                }

                log.Write(LogLevel.Error, $"{mqttLibSemantic} disconnected, reconnecting...", mqttLibSemantic, LogDirectionType.Bidirectional);
                // Waits MqttReconnectDelaySec seconds, blocking the calling thread, before making
                // a single reconnect attempt.
                Thread.Sleep(TimeSpan.FromSeconds(_settings.MqttReconnectDelaySec));

                // Any failure of this attempt is swallowed by the empty catch, and a success runs
                // OnMqttClientConnected, which subscribes to all topics again.
                await _client.ConnectAsync(_mqttClientOptions, CancellationToken.None);
            }
            catch (Exception) { }

        }

        private Task MqttClient_ApplicationMessageReceived(MqttApplicationMessageReceivedEventArgs e)
        {
            // ToArray turns the payload sequence into one byte array, which serves as both the raw
            // bytes and the source of the text form.
            byte[] payload = e.ApplicationMessage.Payload.ToArray();
            MqttMsgModel model = new MqttMsgModel
            {
                Topic = e.ApplicationMessage.Topic,
                PayloadBytes = payload,
                PayloadString = payload.GetBytesAsStringOrHexData()
            };

            log.Write(LogLevel.Debug, $"RX from Server Topic '{model.Topic}' Payload {model.PayloadString}", mqttLibSemantic, LogDirectionType.Bidirectional);
            OnMessageReceived?.Invoke(this, model);
            // The handler completes synchronously, so every OnMessageReceived subscriber has run
            // before the library receives the completed task.
            return Task.CompletedTask;
        }


        public async void Dispose()
        {
            // As in DisconnectAsync, the flag keeps the disconnected handler from reconnecting
            // before the client is disposed.
            _stopReconnecting = true;
            if (_client != null) await _client.DisconnectAsync();
            _client?.Dispose();
        }



    }
}
