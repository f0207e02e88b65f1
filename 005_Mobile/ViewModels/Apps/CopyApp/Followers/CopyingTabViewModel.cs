/*
 * Builds the copying tab's two-level list: broker headings, each with its parent accounts and the
 * copyings under each account. The whole list is rebuilt from the follower repository when the
 * repository's readiness changes, when a parent account is updated or when a copying starts. Each
 * rebuild replaces the adapter and disposes the follower view models of the previous build.
 * IsLoading mirrors the repository's readiness and is re-raised after each build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// The user's copyings under their brokers and parent accounts; rebuilt when copyings start or
    /// stop and when the accounts change.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CopyingTabViewModel))]
    public sealed class CopyingTabViewModel : ViewModelBase, ICopyingTabViewModel, ITabToolbarItemsProvider, IDisposable
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly ICopyingManagementEventSource _eventSource;
        private readonly IFactory<IFollower, FollowerViewModel> _followerFactory;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Follower view models of the current build, kept so the next build or Dispose can dispose
        /// them.
        /// </summary>
        private List<FollowerViewModel> _followers = new List<FollowerViewModel>();
        private IExpandableCollectionAdapter _brokers;

        public CopyingTabViewModel(
            IFollowerRepository followerRepository,
            IParentAccountsRepository parentAccountsRepository,
            ICopyingManagementEventSource eventSource,
            IFactory<IFollower, FollowerViewModel> followerFactory,
            IDialogService dialogService,
            INavigationService navigationService)
        {
            ToolbarItems = new IToolbarItemViewModel[]
            {
                new ToolbarItemViewModel(MobileStrings.ReceiveStatementsOfYourCopyTradingAccountsViaEmail, TabToolbarItemKind.MoreOptions,
                    new MobileCommand(navigationService.Navigate<EmailStatementsViewModel>))
            };
            _followerRepository = followerRepository;
            _parentAccountsRepository = parentAccountsRepository;
            _eventSource = eventSource;
            _followerFactory = followerFactory;
            _dialogService = dialogService;
            _followerRepository.IsReadyChanged += Rebuild;
            _parentAccountsRepository.AccountUpdated += Rebuild;
            _eventSource.CopyingStarted += OnCopyingStarted;
            // Built once at construction so the tab has content before any event fires.
            Rebuild();
        }

        public string Title => "Copying";

        public IExpandableCollectionAdapter BrokersExpandableCollection
        {
            get => _brokers;
            private set => SetProperty(ref _brokers, value);
        }

        public bool IsLoading => !_followerRepository.IsReady;

        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        public void Dispose()
        {
            _followerRepository.IsReadyChanged -= Rebuild;
            _parentAccountsRepository.AccountUpdated -= Rebuild;
            _eventSource.CopyingStarted -= OnCopyingStarted;
            DisposeFollowers();
        }

        private void OnCopyingStarted(long followerId, decimal deposit)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            // Old view models are disposed before new ones are created, so each follower has only
            // one live view model from this tab.
            DisposeFollowers();
            _followers = _followerRepository.Followers.Select(_followerFactory.Create).ToList();
            var brokers = new List<KeyValuePair<BrokerViewModel, IReadOnlyList<ExpandableParentAccountViewModel>>>();
            // A copying belongs to the broker of its parent account, or to its strategy provider's
            // broker when no parent account is found.
            foreach (var broker in _followers.GroupBy(f => Parent(f)?.BrokerName ?? f.Follower.StrategyProvider.BrokerName))
            {
                // Copyings with no parent account are dropped here, so their broker still gets a
                // heading but no account rows. For example, A and B under parent P1 at broker X,
                // plus C without a parent at broker Y, give X with P1 holding A and B, and Y
                // empty.
                List<ExpandableParentAccountViewModel> accounts = broker
                    .GroupBy(f => Parent(f))
                    .Where(g => g.Key != null)
                    .Select(g => new ExpandableParentAccountViewModel(new ParentAccountViewModel(g.Key), g.ToList()))
                    .ToList();
                // The broker heading takes the environment of the group's first copying.
                var heading = new BrokerViewModel(broker.Key, broker.First().Follower.Environment, _dialogService);
                brokers.Add(new KeyValuePair<BrokerViewModel, IReadOnlyList<ExpandableParentAccountViewModel>>(heading, accounts));
            }

            BrokersExpandableCollection = new FollowersAdapter(brokers);
            RaisePropertyChanged(nameof(IsLoading));
        }

        private ICIdTraderAccount Parent(FollowerViewModel follower)
        {
            return _parentAccountsRepository.FindParentAccount(follower.Follower);
        }

        private void DisposeFollowers()
        {
            foreach (FollowerViewModel follower in _followers)
            {
                follower.Dispose();
            }
        }
    }
}
