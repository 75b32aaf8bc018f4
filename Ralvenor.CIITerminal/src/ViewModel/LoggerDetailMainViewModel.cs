/*
 * Backs the logger detail view by switching between a no-data view and a decrypted-data view based
 * on the shared CIITerminalModel. The constructor subscribes to the model's received-message
 * collection and to CommonData property changes. The message count drives the two view flags. The
 * receive error counter drives a hint to check the log files, which is shown only while no data is
 * loaded. The commands open a nested dialog for one push message and open the CSV export folder in
 * the shell.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Ralvenor.Devices.CII.Dlms.DTO;

using Ralvenor.Libraries.Helpers;
using Ralvenor.CIITerminal.Helpers;
using Ralvenor.CIITerminal.Model;
using Ralvenor.CIITerminal.Services;

namespace Ralvenor.CIITerminal.ViewModel
{
    public class LoggerDetailMainViewModel : ViewModelBase
    {
        // ==============================================================================================================================================
        // STATIC DATA
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Threshold for the log-file hint: from the fifth receive error onward the hint shows
        /// while no data is loaded. For example, a counter of 4 keeps it hidden and 5 shows it.
        /// </summary>
        private const int                   CONST_NOF_RX_ERRORS_UNTIL_MSG   = 5;

        // ==============================================================================================================================================
        // DATA
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private IGuiDialogService           _dialogService;
        private IGuiNavigationService       _navigationService;
        private IGuiDataService             _dataService;

        // ==============================================================================================================================================
        // PROPERTIES
        // ==============================================================================================================================================
        public ICommand                     ShowNestedDlmsDataCommand   { get; private set; }
        public ICommand                     ShowCsvFilesCommand         { get; private set; }


        // ==============================================================================================================================================
        public CIITerminalModel             Model                       { get; private set; }

        /// <summary>
        /// Set to true by the constructor and recomputed on every collection change, after which it
        /// is always the opposite of ShowDecryptedDataView.
        /// </summary>
        private bool                        _showNoDataLoadedView;
        public  bool                        ShowNoDataLoadedView
        {
            get => _showNoDataLoadedView;
            set
            {
                _showNoDataLoadedView = value;
                RaisePropertyChanged(() => ShowNoDataLoadedView);
            }
        }

        private bool                        _showDecryptedDataView;
        public bool                         ShowDecryptedDataView
        {
            get => _showDecryptedDataView;
            set
            {
                _showDecryptedDataView = value;
                RaisePropertyChanged(() => ShowDecryptedDataView);
            }
        }

        /// <summary>
        /// Re-evaluated only when the error counter changes, so after messages arrive it stays in
        /// its last state until the next counter change.
        /// </summary>
        private bool                        _showCheckLogfilesInfoText;
        public bool                         ShowCheckLogfilesInfoText
        {
            get => _showCheckLogfilesInfoText;
            set
            {
                _showCheckLogfilesInfoText = value;
                RaisePropertyChanged(() => ShowCheckLogfilesInfoText);
            }
        }

        // ==============================================================================================================================================
        // CONSTRUCTOR & INITIALIZATION
        // ==============================================================================================================================================
        // init MVVM model, listeners, ..
        public LoggerDetailMainViewModel(IGuiDialogService dialogService, IGuiNavigationService navigationService, IGuiDataService dataService)
        {
            _dialogService              = dialogService;
            _navigationService          = navigationService;
            _dataService                = dataService;

            ShowNestedDlmsDataCommand   = new RelayCommand<PushMessageItemDto>(ShowNestedDlmsDataCommandHandler);
            ShowCsvFilesCommand         = new RelayCommand(ShowCsvFilesCommandHandler);

            // The handlers below attach to this model instance's collection and CommonData, so
            // they react only to changes made on that model.
            Model                       = _dataService.GetCIITerminalModel();

            // listen to data changes in dynamic model properties
            Model.CommonData.ReceivedCiiMessages.CollectionChanged  += ReceivedCiiMessages_CollectionChanged;
            Model.CommonData.PropertyChanged                        += CommonData_PropertyChanged;

            // The view starts in the no-data state whatever the collection already holds; both
            // view flags are recomputed on the next collection change.
            ShowNoDataLoadedView        = true;
        }



        // ==============================================================================================================================================
        // EVENTS AND COMMAND HANDLER
        // ==============================================================================================================================================

        // open the nested dialog for further information of the datalogger push message
        private void ShowNestedDlmsDataCommandHandler(PushMessageItemDto messageItem)
        {
            // Passes the message item from the command parameter straight to the dialog service,
            // which hosts the nested view.
            _dialogService.ShowNestedDlmsMessageDialog(messageItem);
        }

        private void ShowCsvFilesCommandHandler()
        {
            try
            {
                // The folder AppDeviceCII writes to: the configured export path when it exists
                string cSvDir = CIITerminal.Controller.AppLoader.Instance.TerminalSettings.CsvSettings.CsvExportPath;
                // Falls back to the application's CsvData folder when the configured export path
                // is empty or does not exist; for example, an unset path opens CsvData.
                if (string.IsNullOrEmpty(cSvDir) || !System.IO.Directory.Exists(cSvDir))
                    cSvDir = CIITerminal.Controller.AppDirectory.Instance.GetApplicationDirectory("CsvData");

                // Shell execution is needed to open a folder path rather than start a program.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(cSvDir) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Failures are only logged as a warning, and the user sees no dialog.
                _logger.Warn("Cannot show CSV folder: " + ex.Message);
            }
        }

        private void ReceivedCiiMessages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Uses the count after the change rather than the event's action, so adds, removes and
            // resets are handled alike; for example, clearing the collection returns to the
            // no-data view.
            if ( Model.CommonData.ReceivedCiiMessages.Count > 0 )
            {
                ShowNoDataLoadedView            = false;
                ShowDecryptedDataView           = true;
            }
            else
            {
                ShowNoDataLoadedView            = true;
                ShowDecryptedDataView           = false;
            }
        }

        private void CommonData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Compares against the property name PropertyNameHelper produces for
            // DataReceiveErrorCounter, so every other CommonData change is ignored.
            if ( e.PropertyName == PropertyNameHelper.GetPropertyName<CommonDataModel>(x => x.DataReceiveErrorCounter) )
            {
                // Both conditions must hold: no data loaded yet and at least
                // CONST_NOF_RX_ERRORS_UNTIL_MSG errors. A counter of 7 while data is already shown
                // hides the hint.
                if (ShowNoDataLoadedView && Model.CommonData.DataReceiveErrorCounter >= CONST_NOF_RX_ERRORS_UNTIL_MSG)
                    ShowCheckLogfilesInfoText   = true;
                else
                    ShowCheckLogfilesInfoText   = false;
            }
        }
    }
}
