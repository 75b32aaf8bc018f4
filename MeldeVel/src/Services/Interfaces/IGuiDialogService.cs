/*
 * Contract for the exception, info, troubleshooting and web request dialogs. The web request
 * outcome arrives later through OnWebserviceDialogClosed rather than as a return value, because
 * the shown implementation opens that dialog without blocking.
 */
using System;
using MeldeVel.Model;
using Ralvenor.Std.Libraries.Providers.Registration.Model;

namespace MeldeVel.Services.Interfaces
{
    public interface IGuiDialogService
    {
        /// <summary>Raised when the web request dialog is closed: true when the registration request passed.</summary>
        event EventHandler<bool> OnWebserviceDialogClosed;

        void ShowExceptionDialog(Exception exceptionToShow);

        void ShowExceptionDialog(string exceptionMessage);

        void ShowInfoDialog(string message, Action onClosed);

        void ShowTroubleshootingDialog(string applicationName, string requestCode, string registrationProcessVersion, int maxNumberOfRegistrations, AddressDataModel addressData);

        void ShowWebrequestDialog(RalvenorWebApiRequestData webrequestData);
    }
}
