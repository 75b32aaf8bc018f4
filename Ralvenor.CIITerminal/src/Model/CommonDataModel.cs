/*
 * Keeps the received CII messages in an observable collection that bindings can reach from other
 * threads, along with the selected message, a receiving flag and an error counter.
 */
using GalaSoft.MvvmLight;
using Ralvenor.CIITerminal.Model.Interfaces;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Collections.Specialized;
using Ralvenor.Devices.CII.Dlms;

namespace Ralvenor.CIITerminal.Model
{
	public class CommonDataModel : ObservableObject, ICIITerminalDataModel
	{
		/// <summary>
		/// WPF takes this lock when it touches ReceivedCiiMessages from its bindings.
		/// </summary>
		private object _myLockObject = new object();

		public ObservableCollection<CiiMessage> ReceivedCiiMessages { get; set; }

		private CiiMessage _selectedCiiMessage;
		public CiiMessage SelectedCiiMessage
		{
			get { return _selectedCiiMessage; }
			set { Set(() => SelectedCiiMessage, ref _selectedCiiMessage, value); }
		}

		private bool _isReceivingData;
		public bool IsReceivingData
		{
			get { return _isReceivingData; }
			set { Set(() => IsReceivingData, ref _isReceivingData, value); }
		}

		private int _dataReceiveErrorCounter;
		public int DataReceiveErrorCounter
		{
			get { return _dataReceiveErrorCounter; }
			set { Set(() => DataReceiveErrorCounter, ref _dataReceiveErrorCounter, value); }
		}


		public CommonDataModel()
		{
			ReceivedCiiMessages = new ObservableCollection<CiiMessage>();
			BindingOperations.EnableCollectionSynchronization(ReceivedCiiMessages, _myLockObject);
			// Hooked up before Reset, so the Clear inside Reset already runs the handler.
			ReceivedCiiMessages.CollectionChanged += ReceivedCiiMessages_CollectionChanged;
			Reset();
		}

		public void Reset()
		{
			// Clear raises CollectionChanged, which zeroes DataReceiveErrorCounter; the count is
			// 0, so the selection is left to the next line.
			ReceivedCiiMessages.Clear();
			SelectedCiiMessage = null;
		}

		private void ReceivedCiiMessages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Any change to the list sets the error counter back to zero. When nothing is
			// selected, the first item is picked, so the first message received becomes the
			// selection.
			DataReceiveErrorCounter = 0;
			if (SelectedCiiMessage == null && ReceivedCiiMessages.Count > 0)
			{
				SelectedCiiMessage = ReceivedCiiMessages[0];
			}
		}
	}
}
