/*
 * Describes a meter connection over an MQTT message broker: which kind of broker to use, the
 * server host and the port. The class hides the base PropertyChanged with its own event and lists
 * INotifyPropertyChanged again. Subscribers through the interface therefore attach to this event
 * and see BrokerType, MqttServer and MqttPort changes, while ConnectionName changes go to the base
 * event. CopyData copies all four values through their setters.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
    public class ConnectByMqttModel : ConnectionBaseModel, INotifyPropertyChanged
    {
        public enum MessageBrokerType
        {
            UseIntegratedBroker,
            UserExternalBroker
        }

        public new event PropertyChangedEventHandler PropertyChanged;

        private new void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        string _mqttServer = "localhost";
        /// <summary>
        /// Defaults point at localhost on port 1883, the standard unencrypted MQTT port. BrokerType
        /// starts at UseIntegratedBroker, the enum's first member.
        /// </summary>
        int _mqttPort = 1883;
        private MessageBrokerType _brokerType;


        /// <summary>
        /// Stored in JSON by member name via StringEnumConverter, and notified only when the value
        /// differs.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageBrokerType BrokerType
        {
            get => _brokerType;
            set
            {
                if (value != _brokerType)
                {
                    _brokerType = value;
                    NotifyPropertyChanged(nameof(BrokerType));
                }
            }
        }

        public string MqttServer
        {
            get
            {
                return _mqttServer;
            }

            set
            {
                if (value != _mqttServer)
                {
                    _mqttServer = value;
                    NotifyPropertyChanged(nameof(MqttServer));
                }
            }
        }

        public int MqttPort
        {
            get
            {
                return _mqttPort;
            }

            set
            {
                if (value != _mqttPort)
                {
                    _mqttPort = value;
                    NotifyPropertyChanged(nameof(MqttPort));
                }
            }
        }

        public ConnectByMqttModel()
        {
        }

        public ConnectByMqttModel(ConnectByMqttModel copyFrom)
        {
            CopyData(copyFrom);
        }

        public void CopyData(ConnectByMqttModel copyFrom)
        {
            ConnectionName = copyFrom.ConnectionName;
            MqttPort = copyFrom.MqttPort;
            MqttServer = copyFrom.MqttServer;
            BrokerType = copyFrom.BrokerType;
        }
    }
}
