/*
 * Holds three bindable flags for connection state and for which of two home views is enabled, with
 * their start values set in Reset.
 */
using GalaSoft.MvvmLight;
using Ralvenor.CIITerminal.Model.Interfaces;


namespace Ralvenor.CIITerminal.Model
{
	public class CommonGuiModel : ObservableObject, ICIITerminalDataModel
	{
		private bool _isConnected;
		public bool IsConnected
		{
			get { return _isConnected; }
			set { Set(() => IsConnected, ref _isConnected, value); }
		}

		private bool _isHomeConnectionViewEnabled;
		public bool IsHomeConnectionViewEnabled
		{
			get { return _isHomeConnectionViewEnabled; }
			set { Set(() => IsHomeConnectionViewEnabled, ref _isHomeConnectionViewEnabled, value); }
		}

		private bool _isHomeDataloggerViewEnabled;
		public bool IsHomeDataloggerViewEnabled
		{
			get { return _isHomeDataloggerViewEnabled; }
			set { Set(() => IsHomeDataloggerViewEnabled, ref _isHomeDataloggerViewEnabled, value); }
		}


		public CommonGuiModel()
		{
			Reset();
		}

		/// <summary>
		/// Start state is not connected, connection view enabled and datalogger view disabled. The
		/// constructor calls this, so a new instance and a reset one look the same.
		/// </summary>
		public void Reset()
		{
			IsConnected = false;
			IsHomeConnectionViewEnabled = true;
			IsHomeDataloggerViewEnabled = false;
		}
	}
}
