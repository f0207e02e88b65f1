/*
 * Attaches one completion handler to each alert or margin call update promise. On a failed result
 * it shows an error message box on the UI thread, using the server's error description or a
 * generic message when there is none. Successful results show nothing.
 */
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Tells the user when the server does not take a change of the alert settings (an alert's switches or a margin
    /// call's level).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IEmailAlertNotificationService), typeof(IMarginCallNotificationService))]
    public sealed class AlertSettingsNotificationService : IEmailAlertNotificationService, IMarginCallNotificationService
    {
        private readonly IDialogService _dialogService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public AlertSettingsNotificationService(IDialogService dialogService, IUIThreadDispatcher uiThreadDispatcher)
        {
            _dialogService = dialogService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void OnUpdateEmailAlert(IPromise<ServerResult> updatePromise)
        {
            // Both kinds of update share ReportFailure, so email alert and margin call failures
            // look the same to the user.
            updatePromise.OnCompleted(ReportFailure);
        }

        public void OnUpdateMarginCall(IPromise<ServerResult> updatePromise)
        {
            updatePromise.OnCompleted(ReportFailure);
        }

        private void ReportFailure(ServerResult result)
        {
            if (!result.Succeed)
            {
                // Falls back to the generic text when Error is null or its Description is null.
                string message = result.Error?.Description ?? MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker;
                // Neither the dispatch nor the message box task is awaited, so the handler returns
                // before the user closes the box.
                _uiThreadDispatcher.ExecuteAsync(() => _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, message, "OK", PublicCancellationToken.None));
            }
        }
    }
}
