/*
 * Builds a flat list for the account picker in which each broker's header item is followed by that
 * broker's parent accounts, and keeps track of the selected account. The preselected account is
 * chosen when it is in the list, otherwise the first account. With no accounts nothing is selected
 * and the selector is hidden. Picking a new account raises the broker property changes and then
 * SelectedAccountChanged, which the screens here use to refresh their balance texts and
 * validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <summary>
    /// The user's parent accounts under their brokers; the first one is picked until the user picks
    /// another.
    /// </summary>
    public sealed class AccountSelectorViewModel : ViewModelBase, IAccountSelectorViewModel, ISelectedAccountProvider
    {
        private IParentAccountSelectorItemViewModel _selectedAccount;

        public AccountSelectorViewModel(IEnumerable<ICIdTraderAccount> accounts, ICIdTraderAccount preselected, IDialogService dialogService)
        {
            var items = new List<IAccountSelectorItemViewModel>();
            // Groups follow the order of each broker's first account, so accounts of one broker
            // stay together even when the source interleaves brokers.
            foreach (IGrouping<string, ICIdTraderAccount> broker in accounts.GroupBy(a => a.BrokerName))
            {
                items.Add(new BrokerAccountSelectorItemViewModel(broker.Key));
                items.AddRange(broker.Select(a => new ParentAccountSelectorItemViewModel(a)));
            }

            AccountSelectorItems = items;
            IReadOnlyList<IParentAccountSelectorItemViewModel> parents = items.OfType<IParentAccountSelectorItemViewModel>().ToList();
            // Matches by reference on the account interface. A null preselection matches nothing,
            // so the first account is chosen.
            _selectedAccount = parents.FirstOrDefault(p => p.Account == preselected) ?? parents.FirstOrDefault();
            InfoTooltipCommand = new MobileCommand(() => dialogService.ShowMessageBoxAsync(
                MobileStrings.CopyTradingAccount, MobileStrings.AddFundsFromAccount, MobileStrings.OK, PublicCancellationToken.None));
        }

        public event Action SelectedAccountChanged;

        public bool IsVisible => _selectedAccount != null;

        public string BrokerTitle => _selectedAccount?.Account.BrokerName;

        public string BrokerDetails => _selectedAccount?.Details;

        public IReadOnlyList<IAccountSelectorItemViewModel> AccountSelectorItems { get; }

        public IParentAccountSelectorItemViewModel SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                // Null is ignored, so once a selection exists it cannot be cleared. Setting the
                // item already selected raises no events.
                if (value == null || !SetProperty(ref _selectedAccount, value))
                {
                    return;
                }

                RaisePropertyChanged(nameof(BrokerTitle));
                RaisePropertyChanged(nameof(BrokerDetails));
                SelectedAccountChanged?.Invoke();
            }
        }

        /// <summary>
        /// The domain side sees only the raw account, or null when there are no accounts.
        /// </summary>
        ICIdTraderAccount ISelectedAccountProvider.SelectedAccount => _selectedAccount?.Account;

        public IMobileCommand InfoTooltipCommand { get; }
    }
}
