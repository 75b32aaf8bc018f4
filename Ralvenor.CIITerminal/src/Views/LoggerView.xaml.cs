using System;
using System.Windows;
using System.Windows.Controls;
using Ralvenor.CIITerminal.Controller;
using System.Threading;

namespace Ralvenor.CIITerminal.Views
{
    /// <summary>
    /// LoggerView
    /// </summary>
    public partial class LoggerView : UserControl
    {
        /// <summary>
        /// Indicates that the control is initially shown
        /// </summary>
        private static bool _isFirstTimeShowing = true;

        /// <summary>
        /// Ctor
        /// </summary>
        public LoggerView()
        {
            this.InitializeComponent();

            // Set callback for new items
            Model.LogStream.LogEntryAddedEvent += LogData_CollectionChanged;

            // Make sure we scroll to end initially + add event handler if our visibility changes
            this.IsVisibleChanged += LoggerView_IsVisibleChanged;
        }

        /// <summary>
        /// Handles control visibility changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoggerView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.ScrollLogToEnd();
        }

        /// <summary>
        /// Handles scroll to end whenever an item is added too the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LogData_CollectionChanged(object sender, EventArgs e)
        {
            this.ScrollLogToEnd();
        }

        /// <summary>
        /// Helper method to scroll the listview to the last item (newest)
        /// </summary>
        private void ScrollLogToEnd()
        {
            // Fix for InvalidOperationException:
            // The calling thread cannot access this object because a different thread owns it.
            if (System.Windows.Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                return;
            }
            // Ensure we are visible,,
            if (this.Visibility != Visibility.Visible)
            {
                return;
            }
            // Scroll now?
            if (false == AppLoader.Instance.AppSettings.LoggerViewAutoScrollEnabled)
            {
                return;
            }
            int idx = this.DataGridLogEntries.Items.Count - 1;
            if (idx > 0 && false == _isFirstTimeShowing)
            {
                this.DataGridLogEntries.ScrollIntoView(this.DataGridLogEntries.Items.GetItemAt(idx));
            }
            _isFirstTimeShowing = false;
        }
    }
}
