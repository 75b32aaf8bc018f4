using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Ralvenor.Libraries.Helpers
{
    public static class ExtensionMethods
    {
        public enum LogDirectionType
        {
            None = 0,
            Input = 1,
            Output = 2,
            Bidirectional = 3
        }

        public const string LOGGER_KEYWORD_DIRECTION = "Direction";
        public const string LOGGER_KEYWORD_SENDER = "Sender";

        /// <summary>
        /// Checks if an MQTT topic is matching a subscripted topic.
        /// 
        /// E.g.:
        /// "/Test/A/B" = "/test/a/b"
        /// "/Test/AB/C" ~ "/test/+/c"
        /// "/Test/AB/C" = "/test/#"
        /// "/Test/AB/C" = "/test/ab/#"
        /// "/Test/AB/C/D" ~ "/test/+/c/#"
        /// "/Test/AB/C/D/E" = "/test/#"
        /// "/Test/AB/C" = "/test/#/#"
        /// </summary>
        public static bool IsEqualToSubscribedTopic(this string receivedTopic, string subscribedTopic)
        {
            //topic levels are at least / A / B / (...)
            var receivedTopicLevels = receivedTopic.ToLower().Split('/');

            //subscribed topic has / ( XXX / ) A / B / (... / #) 
            var subscribedTopicLevels = subscribedTopic.ToLower().Split('/');

            // # = Multi level wildcard
            // At least we need any level or "#", so for example; /A/B/+/# needs to have at least 4 levels.
            var subscribedTopicLevelsCount = subscribedTopicLevels.Last().Equals(Properties.Resources.MQTT_MULTI_LEVEL_WILCARD) ? subscribedTopicLevels.Length - 1 : subscribedTopicLevels.Length;

            // Subscribed levels needs to be smaller or equal than received otherwise no match.
            if (receivedTopicLevels.Length < subscribedTopicLevelsCount)
            {
                return false;
            }

            // Check subscribed topic levels in received topic order.
            for (int i = 0; i < subscribedTopicLevels.Length; i++)
            {
                // All lower or equal levels that contains "#" are matching.
                if (subscribedTopicLevels[i].Equals(Properties.Resources.MQTT_MULTI_LEVEL_WILCARD))
                {
                    return true;
                }

                // Match only if the subscribed level is an wildcard or the same as received.
                if (!subscribedTopicLevels[i].Equals(Properties.Resources.MQTT_SINGLE_LEVEL_WILCARD) && !subscribedTopicLevels[i].Equals(receivedTopicLevels[i]))
                {
                    return false;
                }
            }

            // No "#" was met, so the received topic may have no further levels.
            return receivedTopicLevels.Length == subscribedTopicLevels.Length;
        }

        public static string GetBytesAsStringOrHexData(this byte[] payloadBytes)
        {
            if (payloadBytes == null)
            {
                return Properties.Resources.Unknown;
            }

            if (payloadBytes.All(b => (b >= 0x20 && b <= 0x7F) || b.Equals(0x0D) || b.Equals(0x0A)))
            {
                return Encoding.ASCII.GetString(payloadBytes);
            }
            else
            {
                return BitConverter.ToString(payloadBytes);
            }
        }

        public static void Write(this Logger logger, LogLevel level, string message, string sender, LogDirectionType direction = LogDirectionType.None)
        {
            LogEventInfo logEvent = new LogEventInfo(level, null, message);
            logEvent.Properties[LOGGER_KEYWORD_DIRECTION] = direction;
            logEvent.Properties[LOGGER_KEYWORD_SENDER] = sender;
            logger.Log(logEvent);
        }

        public static byte[] ReadBytesFromPositionUntilEnd(this MemoryStream stream)
        {
            List<byte> resultList = new List<byte>();

            while (stream.Position < stream.Length)
                resultList.Add((byte)stream.ReadByte());

            return resultList.ToArray();
        }

        public static string GetKeyString(this Type typeValue)
        {
            return Properties.Resources.KEY_PREFIX + typeValue.AssemblyQualifiedName + Properties.Resources.KEY_SUFFIX;
        }
    }
}
