/*
 * Options for exporting readings to CSV files: an enable flag, the target path and a size limit in
 * megabytes. Each setter compares the new value with the stored one and raises PropertyChanged
 * only when they differ, so assigning the same value twice notifies once.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
	public class CsvSettingsModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private bool _isEnabled = true;
		private string _csvExportPath = string.Empty;
		/// <summary>
		/// Export starts enabled, with an empty path and a 5 MB limit.
		/// </summary>
		private int _maxFileSizeMB = 5;

		public bool IsEnabled
		{
			get => _isEnabled; 
			set 
			{ 
				if (value != _isEnabled)
				{
					_isEnabled = value;
					NotifyPropertyChanged(nameof(IsEnabled));
				}
			}
		}
 

		public string CsvExportPath
		{
			get => _csvExportPath; 
			set
			{
				if (value != _csvExportPath)
				{
					_csvExportPath = value;
					NotifyPropertyChanged(nameof(CsvExportPath));
				}
			}
		}

		public int MaxFileSizeMB
		{
			get => _maxFileSizeMB;
			set
			{
				if (value != _maxFileSizeMB)
				{
					_maxFileSizeMB = value;
					NotifyPropertyChanged(nameof(MaxFileSizeMB));
				}
			}
		}
	}
}
