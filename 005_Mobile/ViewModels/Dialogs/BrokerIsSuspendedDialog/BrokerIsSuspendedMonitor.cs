/*
 * Watches the current linked account and the set of suspended brokers, and re-runs one check
 * whenever either of them changes, plus once at construction. The check runs on the UI thread,
 * reads whichever account is current at that moment, and opens the dialog only when that account's
 * broker is suspended and the account id has not been recorded yet.
 */
using System.Collections.Generic;
using Common.Domain.Broker;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
    /// <summary>
    /// Shows the suspended-broker notice when the account the user works in belongs to a broker the server marks
    /// suspended, once for each such account.
    /// </summary>
    [Export(typeof(BrokerIsSuspendedMonitor))]
    public sealed class BrokerIsSuspendedMonitor
    {
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly INavigationService _navigationService;
        private readonly IUIThreadDispatcher _dispatcher;
        /// <summary>
        /// Ids of accounts that have already been shown the dialog. They are never removed, so
        /// switching back to an account, or its broker being suspended again, shows nothing more
        /// for the life of this instance.
        /// </summary>
        private readonly HashSet<long> _notifiedAccounts = new HashSet<long>();

        public BrokerIsSuspendedMonitor(ICurrentLinkedAccountProvider accountProvider, IBrokerIsSuspendedProvider brokerIsSuspendedProvider,
                                        INavigationService navigationService, IUIThreadDispatcher dispatcher)
        {
            _accountProvider = accountProvider;
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
            _navigationService = navigationService;
            _dispatcher = dispatcher;
            _accountProvider.CurrentLinkedAccount.Invalidated += Check;
            _brokerIsSuspendedProvider.Changed += Check;
            // Runs once now, so an account that is already current and suspended is caught without
            // waiting for an event.
            Check();
        }

        private void Check()
        {
            // Every check is queued to the UI thread, so the set is only touched there and
            // navigation happens there too.
            _dispatcher.ExecuteAsync(() =>
            {
                ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
                // Add comes last in the condition, so an id is recorded only when the dialog is
                // about to open, and it returns false for an id already present.
                if (account != null && _brokerIsSuspendedProvider.IsSuspended(account.BrokerName) && _notifiedAccounts.Add(account.CtidTraderAccountId))
                {
                    _navigationService.Navigate<BrokerIsSuspendedDialogViewModel>();
                }
            });
        }
    }
}
