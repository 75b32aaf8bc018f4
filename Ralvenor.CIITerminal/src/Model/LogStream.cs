/*
 * Collects log entries into a static thread-safe queue and raises a static event after each one is
 * queued, so listeners can drain LogData when notified.
 */
using System.Collections.Concurrent;
using System;

namespace Ralvenor.CIITerminal.Model
{
	public class LogStream
	{
		public static ConcurrentQueue<LogItemModel> LogData { get; private set; } = new ConcurrentQueue<LogItemModel>();

		public static event EventHandler LogEntryAddedEvent;

		public static void OnLogEntryAdded(string timestamp, string level, string message, string exception, string optionalParameters)
		{
			// A non-empty exception text takes the place of the message.
			LogItemModel entryToAdd = new LogItemModel(timestamp, level, string.IsNullOrEmpty(exception) ? message : exception);

			if(!string.IsNullOrEmpty(optionalParameters))
			{
				ExtractOptionalParameters(optionalParameters, entryToAdd);
			}

			LogStream.LogData.Enqueue(entryToAdd);

			LogEntryAddedEvent?.Invoke(null, null);
		}

		private static void ExtractOptionalParameters(string optionalParameters, LogItemModel logEntry)
		{
			// Part one, e.g. "Direction=Input", is stripped to "Input" and parsed
			// case-sensitively, and part two gives the sender. Any failure, such as a missing part
			// or an unknown name, is swallowed, so the entry keeps its defaults or just the
			// direction.
			try
			{
				// "Direction=None, Sender=Ralvenor.CIITerminal"

				string[] attributes = optionalParameters.Split(',');

				string directionStr = attributes[0].Replace("Direction", "").Replace("=", "").Trim();
				object resultObj = Enum.Parse(typeof(Libraries.Helpers.ExtensionMethods.LogDirectionType), directionStr);
				logEntry.Direction = (Libraries.Helpers.ExtensionMethods.LogDirectionType)resultObj;


				string senderStr = attributes[1].Replace("Sender", "").Replace("=", "").Trim();
				logEntry.Sender = senderStr;
			}
			catch (Exception)
			{
			}

		}
	}
}
