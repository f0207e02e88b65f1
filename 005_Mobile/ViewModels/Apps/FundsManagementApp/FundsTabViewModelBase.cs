/*
 * Keeps a funds tab in step with the current linked account. Every invalidation of that account
 * re-reads whether it is live and starts the live address load when it is. It then notifies
 * EnvironmentType so the view switches between the page and the form. The constructor runs the
 * same handler once, so the first state is set without waiting for an event.
 */
using System;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    /// <summary>
    /// A funds tab: the broker's web page for a live account, the demo form for a demo account.
    /// </summary>
    public abstract class FundsTabViewModelBase : ViewModelBase, IDisposable
    {
        private readonly ICurrentLinkedAccountProvider _accountProvider;

        protected FundsTabViewModelBase(ICurrentLinkedAccountProvider accountProvider, FundsManagementLiveViewModel liveViewModel, string title)
        {
            _accountProvider = accountProvider;
            LiveViewModel = liveViewModel;
            Title = title;
            _accountProvider.CurrentLinkedAccount.Invalidated += OnAccountChanged;
            OnAccountChanged();
        }

        public string Title { get; }

        public EnvironmentType EnvironmentType
        {
            get
            {
                ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
                // A null account counts as Demo, the same as an account that isn't live.
                return account != null && account.IsLive ? EnvironmentType.Live : EnvironmentType.Demo;
            }
        }

        protected FundsManagementLiveViewModel LiveViewModel { get; }

        public virtual void Dispose()
        {
            // Must run on disposal, or the account provider keeps calling into this tab.
            _accountProvider.CurrentLinkedAccount.Invalidated -= OnAccountChanged;
        }

        private void OnAccountChanged()
        {
            if (EnvironmentType == EnvironmentType.Live)
            {
                // Does nothing once an address is held, so later invalidations don't fetch again.
                LiveViewModel.LoadIfNeeded();
            }

            RaisePropertyChanged(nameof(EnvironmentType));
        }
    }
}
