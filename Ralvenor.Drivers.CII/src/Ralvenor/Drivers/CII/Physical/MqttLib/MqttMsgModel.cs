/*
 * Holds one MQTT message: its topic and its payload as bytes and as text.
 */
namespace Ralvenor.Drivers.CII.Physical.MqttLib
{
    public class MqttMsgModel
    {
        public string Topic { get; set;}
        public byte[] PayloadBytes { get; set;}
        public string PayloadString { get; set;}
    }

}
