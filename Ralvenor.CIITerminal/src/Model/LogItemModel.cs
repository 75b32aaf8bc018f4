/*
 * One log line for display: timestamp, level and message as given. Direction and sender default to
 * None and "App", and a font weight and background brush are derived from the level.
 */
using System.Windows.Media;

namespace Ralvenor.CIITerminal.Model
{
	using Helpers = Ralvenor.Libraries.Helpers;

	public class LogItemModel
	{
		public string Timestamp { get; set; }
		public string Level { get; set; }
		public string Message { get; set; }
		public string Sender { get; set; }
		public Helpers.ExtensionMethods.LogDirectionType Direction { get; set; }
		public string DirectionText
		{
			get { return GetDirectionText(); }
		}
		public SolidColorBrush BackgroundColor { get; private set; } = Brushes.Transparent;
		public System.Windows.FontWeight FontWeightStyle { get; private set; } = System.Windows.FontWeights.Normal;


		public LogItemModel(string timestamp, string level, string message)
		{
			Timestamp = timestamp;
			Level = level;
			Message = message;

			SetFontAndBackgroundColor(level);

			Direction = Helpers.ExtensionMethods.LogDirectionType.None;
			Sender = "App";
		}

		/// <summary>
		/// Matches against NLog level names. Warn gives bold text, while Error and Fatal give bold
		/// text on light salmon. Any other string keeps normal weight and a transparent background.
		/// </summary>
		private void SetFontAndBackgroundColor(string level)
		{
			if (level == NLog.LogLevel.Warn.ToString())
			{
				FontWeightStyle = System.Windows.FontWeights.Bold;
			}
			else if ((level == NLog.LogLevel.Error.ToString()) || (level == NLog.LogLevel.Fatal.ToString()))
			{
				FontWeightStyle = System.Windows.FontWeights.Bold;
				BackgroundColor = Brushes.LightSalmon;
			}
		}

		/// <summary>
		/// Turns the direction into an arrow, e.g. Input gives "&lt;-" and Bidirectional
		/// "&lt;-&gt;"; an undefined enum value gives "?".
		/// </summary>
		private string GetDirectionText()
		{
			switch (Direction)
			{
				case Helpers.ExtensionMethods.LogDirectionType.None:
					return string.Empty;

				case Helpers.ExtensionMethods.LogDirectionType.Input:
					return "<-";

				case Helpers.ExtensionMethods.LogDirectionType.Output:
					return "->";

				case Helpers.ExtensionMethods.LogDirectionType.Bidirectional:
					return "<->";

				default:
					return "?";
			}
		}
	}
}
