using MQTTnet;
using MQTTnet.Server;
using NLog;
using System;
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
        private int packetCounter = 0;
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
                        .WithDefaultEndpointPort(settings.Port)
                        .WithConnectionValidator(a => LogValidateConnection(a))
                        .WithApplicationMessageInterceptor(a => LogApplicationMessage(a));

                    var mqttFactory = new MqttFactory();
                    var mqttServer = mqttFactory.CreateMqttServer();

                    await mqttServer.StartAsync(optionsBuilder.Build());

                    serverStarted = true;
                }
            }
            catch (Exception _ex)
            {
                logger.Error(_ex);

                throw _ex;
            }
        }

        /// <summary>
        /// Logmessage, when a new message was received
        /// </summary>
        private void LogApplicationMessage(MqttApplicationMessageInterceptorContext context)
        {
            var payload = context.ApplicationMessage?.Payload == null
                ? null
                : context.ApplicationMessage?.Payload.GetBytesAsStringOrHexData();
            packetCounter++;
            logger.Write(LogLevel.Debug, string.Format(StringTable.DecodedString84(), packetCounter, System.DateTime.Now, context.ClientId) + StringTable.DecodedString85() + context.ApplicationMessage?.Topic + StringTable.DecodedString79() + payload + StringTable.DecodedString86() + string.Format(StringTable.DecodedString87(), context.ApplicationMessage?.ResponseTopic, context.ApplicationMessage?.QualityOfServiceLevel, context.ApplicationMessage?.Retain), StringTable.DecodedString83());
        }

        /// <summary>
        /// Logmessage, when a new connection was established
        /// </summary>
        private static void LogValidateConnection(MqttConnectionValidatorContext context)
        {
            logger.Write(LogLevel.Debug, StringTable.DecodedString81() + context.ClientId + StringTable.DecodedString82() + context.Endpoint, StringTable.DecodedString83());
        }
    }
}
