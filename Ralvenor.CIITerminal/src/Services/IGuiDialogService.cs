/*
 * Contract for GUI dialogs: info and exception messages, close-application and expired-demo
 * prompts, a configuration wizard for a meter, and display of a push message item.
 */
using System;
using Ralvenor.Libraries.CIITerminal.Settings.Model;
using Ralvenor.Devices.CII.Dlms.DTO;

namespace Ralvenor.CIITerminal.Services
{
    public interface IGuiDialogService
    {
        /// <summary>
        /// Raised with the meter model when the wizard that ShowConfigWizardDialog opened is
        /// finished.
        /// </summary>
        event EventHandler<MeterModel> OnConfigWizardFinished;

        //---- Methods ----
        void ShowInfoDialog(string message);

        void ShowExceptionDialog(string exceptionMessage);
        void ShowExceptionDialog(Exception exceptionToShow);

        void ShowCloseApplicationDialog();

        void ShowDemoLicenseExpiredDialog();

        //---- Config file ----
        void ShowConfigWizardDialog(MeterModel meter);

        void ShowNestedDlmsMessageDialog(PushMessageItemDto messageItem);
    }
}
