namespace Core
{
    class MqttTopicNames
    {
        // https://test.mosquitto.org/
        // mosquitto_sub -h localhost -p 1883 -v
        public const string CiiMessageTopic = "RalvenorInterface/+/CiiMessage";
    }
}
