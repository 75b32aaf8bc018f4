using GalaSoft.MvvmLight;
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Ralvenor.CIITerminal.Model;
using System.Timers;
using LogStream = Ralvenor.CIITerminal.Model.LogStream;

namespace Ralvenor.CIITerminal.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class LoggerViewModel : ViewModelBase
    {
        #region Constructor

        public LoggerViewModel()
        {
            // Start timer to get updated data from log stream
            _periodicUpdateTimer = new Timer(1000);

            // Hook up timer Elapsed event
            _periodicUpdateTimer.Elapsed += OnTimedEvent;

            // Raise the Elapsed event repeatedly
            _periodicUpdateTimer.AutoReset = true;

            // Start the timer
            _periodicUpdateTimer.Enabled = true;
        }

        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            // Do not collect data if nothing to collect
            if (LogStream.LogData.IsEmpty)
            {
                return;
            }

            // Timer intervals are in multiples of System timer, which can run over in the same thread you are accessing the UI.
            Application.Current.Dispatcher.Invoke(
                () =>
                {
                    // Collect data
                    while (!LogStream.LogData.IsEmpty)
                    {
                        LogItemModel newData;
                        LogStream.LogData.TryDequeue(out newData);
                        LogDataCollection.Add(newData);
                    }
                });
        }
        #endregion

        #region Properties

        public static ObservableCollection<LogItemModel> LogDataCollection { get; private set; } =
            new ObservableCollection<LogItemModel>();

        #endregion


        #region Object Attributes

        private static System.Timers.Timer _periodicUpdateTimer;

        #endregion
    }
}
