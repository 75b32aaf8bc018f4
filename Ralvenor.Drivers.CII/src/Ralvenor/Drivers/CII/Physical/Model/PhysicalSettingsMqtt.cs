/*
 * MQTT connection settings that default to a broker on localhost port 1883. Timeout and reconnect
 * delay are in seconds, unlike the millisecond values of the serial settings.
 */
namespace Ralvenor.Drivers.CII.Physical.Model
{
    public class PhysicalSettingsMqtt : PhysicalSettingsBase
    {
        // https://test.mosquitto.org/
        // mosquitto_sub -h localhost -p 1883 -v
        public string Server { get; set; } = "localhost";
        public int Port { get; set; } = 1883;
        public string ClientId { get; set;} = "RalvenorDriverCII";
        public bool StartBroker { get; set; } = true;
        public int MqttComTimeoutSec { get; set; } = 5;
        public int MqttReconnectDelaySec { get; set; } = 5;
    }
}
