/*
 * Holds one push message DTO that the nested DLMS message dialog binds to through Model.
 * InitDialog must set the message before the view binds, because Model raises no change
 * notification.
 */
using GalaSoft.MvvmLight;


using Ralvenor.Devices.CII.Dlms.DTO;


namespace Ralvenor.CIITerminal.ViewModel
{
    public class NestedDlmsMessageDialogViewModel : ViewModelBase
    {
        // ==============================================================================================================================================
        // STATIC DATA
        // ==============================================================================================================================================
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        // PRIVATE DATA
        // ----------------------------------------------------------------------------------------------------------------------------------------------
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        // ==============================================================================================================================================
        // PROPERTIES
        // ==============================================================================================================================================
        public PushMessageItemDto Model { get; private set; }


        /// <summary>
        /// Model stays null until InitDialog runs.
        /// </summary>
        public NestedDlmsMessageDialogViewModel() { }

        public void InitDialog(PushMessageItemDto messageitem)
        {
            // Replaces Model without raising PropertyChanged, so a view already bound to it keeps
            // showing the previous message.
            Model                   = messageitem;
        }

    }
}
