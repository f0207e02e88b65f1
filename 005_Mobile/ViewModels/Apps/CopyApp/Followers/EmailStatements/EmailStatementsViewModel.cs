/*
 * Builds one group holding an item for each copying. Every item starts from the account's single
 * statements flag. Toggling the group or any item sends the new value to the alert service and
 * shows the group as updating until the reply arrives. If the request fails, the group's check is
 * set back to the opposite of the sent value.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.Copy.Followers;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// Whether statements of the user's copying accounts are sent by e-mail. The server keeps one
    /// switch for all of them, so checking or unchecking any account sets it for all.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(EmailStatementsViewModel))]
    public sealed class EmailStatementsViewModel : ViewModelBase, IEmailStatementsViewModel
    {
        private readonly IEmailStatementAlertService _alertService;
        private readonly EmailStatementsGroupViewModel _group;
        private bool _isSending;

        public EmailStatementsViewModel(
            IFollowerRepository followerRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IEmailStatementAlertService alertService)
        {
            _alertService = alertService;
            // Missing account info counts as off.
            bool isOn = tradingAccountInfoRepository.TradingAccountInfo?.AreStatementsSendByEmail == true;
            List<EmailStatementsItemViewModel> items = followerRepository.Followers
                .Select(f => new EmailStatementsItemViewModel($"{f.TraderLogin} {f.StrategyProvider.Name}", isOn))
                .ToList();
            _group = new EmailStatementsGroupViewModel(MobileStrings.ReceiveStatementsOfYourCopyTradingAccountsViaEmail, items);
            foreach (EmailStatementsItemViewModel item in items)
            {
                // Each handler captures its own item, because a foreach variable is fresh on each
                // pass.
                item.IsCheckedChanged += () => Send(item.IsChecked);
            }

            _group.IsCheckedChanged += () => Send(_group.IsChecked);

            Groups = new[] { _group };
            // Raises IsLoading whenever the alert service's readiness flips.
            _alertService.IsReadyChanged += () => RaisePropertyChanged(nameof(IsLoading));
        }

        public string AnalyticScreenId => "CopyEmailStatements";

        public IReadOnlyList<EmailStatementsGroupViewModel> Groups { get; }

        public bool IsLoading => !_alertService.IsReady;

        private void Send(bool value)
        {
            // While a request is in flight, further toggles return here unsent rather than being
            // queued, so at most one request runs at a time.
            if (_isSending)
            {
                return;
            }

            _isSending = true;
            _group.IsChecked = value;
            _group.SetIsUpdating(true);
            _alertService.ModifyEmailStatementAlert(value).OnCompleted(result =>
            {
                if (!result.Succeed)
                {
                    // On failure, the group goes back to the value it had before this send.
                    _group.IsChecked = !value;
                }

                _group.SetIsUpdating(false);
                _isSending = false;
            });
        }
    }
}
