/*
 * Shows every kind of feed event as a checkbox, grouped under fixed titles, checked unless the
 * current filter excludes it. A change in any group sends the full list of unchecked kinds across
 * all groups, then refreshes the filter repository if the send went through. The trading and
 * broker messages groups also carry a command that opens the accounts or topics screen, and a flag
 * for whether the filter holds any accounts or topics. The groups are built once from the filter
 * present at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.Blotter.Filter.Accounts;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// Which kinds of events the feed shows, in groups; each change is sent to the server as the
    /// list of hidden kinds. The broker messages' topics and the accounts whose trading shows are switched on their own
    /// screens.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FilterEventsViewModel))]
    public sealed class FilterEventsViewModel : ViewModelBase, INavigatableViewModel
    {
        /// <summary>
        /// Both titles are labels and also the keys the constructor's switch uses to pick the
        /// groups with settings.
        /// </summary>
        private const string BrokerMessagesTitle = "Broker Messages";
        private const string TradingTitle = "Trading";

        /// <summary>
        /// The Copy and broker message groups take every enum member whose name starts with the
        /// prefix, in the enum's order, so a member added with that prefix joins them without a
        /// change here; a kind placed in no group gets no checkbox.
        /// </summary>
        private static readonly (string Title, BlotterItemType[] Types)[] GroupTypes =
        {
            (TradingTitle, new[] { BlotterItemType.MarketOrderFilled, BlotterItemType.PendingOrderFilled, BlotterItemType.OrderRejected, BlotterItemType.PositionModified, BlotterItemType.PositionClosed }),
            ("Funds", new[] { BlotterItemType.Deposit, BlotterItemType.Withdrawal, BlotterItemType.AccountCreated }),
            ("Copy", Enum.GetValues(typeof(BlotterItemType)).Cast<BlotterItemType>().Where(t => t.ToString().StartsWith("Copy", StringComparison.Ordinal)).ToArray()),
            ("News", new[] { BlotterItemType.FinancialNews, BlotterItemType.FinancialNewsWithImage, BlotterItemType.CryptoNews, BlotterItemType.CryptoNewsWithImage, BlotterItemType.EconomicCalendar }),
            ("Signals", new[] { BlotterItemType.Target, BlotterItemType.Autochartist }),
            (BrokerMessagesTitle, Enum.GetValues(typeof(BlotterItemType)).Cast<BlotterItemType>().Where(t => t.ToString().StartsWith("BrokerMessage", StringComparison.Ordinal)).ToArray()),
            ("Security", new[] { BlotterItemType.CtidLogin })
        };

        private readonly IBlotterFilterRepository _filterRepository;
        private readonly IBlotterFilterPartialUpdateService _updateService;
        private readonly List<BlotterFilterGroupViewModel> _groups;

        public FilterEventsViewModel(IBlotterFilterRepository filterRepository, IBlotterFilterPartialUpdateService updateService, INavigationService navigationService)
        {
            _filterRepository = filterRepository;
            _updateService = updateService;
            IReadOnlyCollection<BlotterItemType> excluded = filterRepository.Filter?.ExcludedTypes ?? new BlotterItemType[0];
            // A missing filter makes the comparison null, which reads as false.
            bool hasTopics = filterRepository.Filter?.BrokerMessages.Count > 0;
            // The sum is null when the filter is missing and then compares false; otherwise it
            // counts enabled plus disabled accounts, so 2 + 1 = 3 gives true.
            bool hasAccounts = filterRepository.Filter?.EnabledAccounts.Count + filterRepository.Filter?.DisabledAccounts.Count > 0;
            _groups = GroupTypes.Select(g =>
            {
                List<BlotterFilterItemViewModel> items = g.Types
                    .Select(t => new BlotterFilterItemViewModel(t, BlotterFilterGroupViewModel.ToWords(t.ToString()), !excluded.Contains(t)))
                    .ToList();
                switch (g.Title)
                {
                    case BrokerMessagesTitle:
                        return new BlotterFilterGroupWithSettingsViewModel(g.Title, items, hasTopics, new MobileCommand(navigationService.Navigate<BrokerMessagesViewModel>));
                    case TradingTitle:
                        return new BlotterFilterGroupWithSettingsViewModel(g.Title, items, hasAccounts, new MobileCommand(navigationService.Navigate<BlotterFilterAccountsViewModel>));
                    default:
                        return new BlotterFilterGroupViewModel(g.Title, items);
                }
            }).ToList();
            foreach (BlotterFilterGroupViewModel group in _groups)
            {
                // Each handler captures its own group, so only the group that changed shows as
                // updating.
                group.Changed += () => Send(group);
            }

            _filterRepository.IsLoadingChanged += OnIsLoadingChanged;
        }

        public string AnalyticScreenId => "BlotterFilterEvents";

        public IReadOnlyList<object> Groups => _groups;

        public bool IsLoading => _filterRepository.IsLoading;

        private async void Send(BlotterFilterGroupViewModel group)
        {
            // The list covers every group, not only the changed one, so each send replaces the
            // whole set of excluded kinds.
            BlotterItemType[] excluded = _groups.SelectMany(g => g.FilterItems).Where(i => !i.IsChecked).Select(i => (BlotterItemType)i.Key).ToArray();
            group.IsUpdating = true;
            bool sent = await _updateService.UpdateFilterAsync(new PartialUpdateFilterRequest(excludedTypes: excluded), PublicCancellationToken.None);
            group.IsUpdating = false;
            if (sent)
            {
                _filterRepository.Refresh();
            }
        }

        private void OnIsLoadingChanged()
        {
            RaisePropertyChanged(nameof(IsLoading));
        }
    }
}
