/*
 * Runs one process-wide MQTT broker built with MQTTnet, listening on the default endpoint at the
 * port given in the settings. StartServerAsync builds the options, creates the server, hooks two
 * logging handlers and starts it, then sets a flag so later calls do nothing. Both handlers only
 * write debug log entries: one for each connection being validated, one for each intercepted
 * publish.
 */
using MQTTnet;
using MQTTnet.Server;
using NLog;
using System;
using System.Buffers;
using System.Threading.Tasks;
using StringData;
using Ralvenor.Drivers.CII.Physical.Model;
using Ralvenor.Libraries.Helpers;

namespace Ralvenor.Drivers.CII.Physical.MqttLib
{
    /// <summary>
    /// MQTT_Library server
    /// </summary>
    public class MqttLibServer
    {
        /// <summary>
        /// Running count of intercepted publishes, changed only through Interlocked.Increment so
        /// concurrent handler calls each get a distinct number; the first message logs as 1.
        /// </summary>
        private int packetCounter = 0;
        /// <summary>
        /// Set only after StartAsync returns, so a start that throws leaves it false and a later
        /// call tries again.
        /// </summary>
        private bool serverStarted = false;
        private static MqttLibServer instance = null;
        private static readonly object instanceLock = new object();

        /// <summary>
        /// Singleton instantiator 
        /// </summary>
        public static MqttLibServer Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so threads reading
                // Instance at once share a single object.
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new MqttLibServer();
                    }

                    return instance;
                }
            }
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private const string Sources = @"MqttServer";

        /// <summary>
        /// Private, so Instance is the only way to obtain the server.
        /// </summary>
        private MqttLibServer()
        {
        }

        /// <summary>
        /// Create and start Mqtt-Server
        /// </summary>
        public async Task StartServerAsync(PhysicalSettingsMqtt settings)
        {
            try
            {
                if (!serverStarted)
                {
                    logger.Write(LogLevel.Info, StringTable.DecodedString230(), StringTable.DecodedString83());

                    var optionsBuilder = new MqttServerOptionsBuilder()
                        .WithDefaultEndpoint()
                        .WithDefaultEndpointPort(settings.Port);

                    var mqttFactory = new MqttServerFactory();
                    var mqttServer = mqttFactory.CreateMqttServer(optionsBuilder.Build());
                    // Handlers are attached before StartAsync so the first connection and publish
                    // are already logged.
                    mqttServer.ValidatingConnectionAsync += LogValidateConnection;
                    mqttServer.InterceptingPublishAsync += LogApplicationMessage;

                    await mqttServer.StartAsync();

                    serverStarted = true;
                }
            }
            catch (Exception _ex)
            {
                logger.Error(_ex);

                // The error is logged, then passed on to the caller; serverStarted stays false.
                throw _ex;
            }
        }

        /// <summary>
        /// Logmessage, when a new message was received
        /// </summary>
        private Task LogApplicationMessage(InterceptingPublishEventArgs context)
        {
            // The null-conditional skips the whole chain, so payload is null when
            // ApplicationMessage is null.
            var payload = context.ApplicationMessage?.Payload.ToArray().GetBytesAsStringOrHexData();
            int packetNumber = System.Threading.Interlocked.Increment(ref packetCounter);
            logger.Write(LogLevel.Debug, string.Format(StringTable.DecodedString84(), packetNumber, System.DateTime.Now, context.ClientId) + StringTable.DecodedString85() + context.ApplicationMessage?.Topic + StringTable.DecodedString79() + payload + StringTable.DecodedString86() + string.Format(StringTable.DecodedString87(), context.ApplicationMessage?.ResponseTopic, context.ApplicationMessage?.QualityOfServiceLevel, context.ApplicationMessage?.Retain), StringTable.DecodedString83());
            // Nothing is changed on the context, so the publish goes ahead as received.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Logmessage, when a new connection was established
        /// </summary>
        private static Task LogValidateConnection(ValidatingConnectionEventArgs context)
        {
            logger.Write(LogLevel.Debug, StringTable.DecodedString81() + context.ClientId + StringTable.DecodedString82() + context.RemoteEndPoint, StringTable.DecodedString83());
            return Task.CompletedTask;
        }
    }
}
