/*
 * Bundles the services that the screens acting on one copying all need, so their view models take
 * a single dependency. It is exported as a single instance, so every consumer receives the same
 * service objects. It only stores what the constructor is given and adds no behaviour of its own.
 */
using Common.Domain.Analytic;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// The services the screens acting on one copying share.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FollowerFundsServices))]
    public sealed class FollowerFundsServices
    {
        public FollowerFundsServices(
            INavigationService navigationService,
            IDialogService dialogService,
            IParentAccountsRepository parentAccountsRepository,
            IFollowerEquityValueSourceFactory equityValueSourceFactory,
            IFollowerFundsManagementService fundsManagementService,
            ICopyingManagementService copyingManagementService,
            ISetEquityStopLossService setEquityStopLossService,
            FollowerStatusTracker statusTracker,
            IAnalyticService analyticService)
        {
            NavigationService = navigationService;
            DialogService = dialogService;
            ParentAccountsRepository = parentAccountsRepository;
            EquityValueSourceFactory = equityValueSourceFactory;
            FundsManagementService = fundsManagementService;
            CopyingManagementService = copyingManagementService;
            SetEquityStopLossService = setEquityStopLossService;
            // The shared status tracker. A status set through it reaches every card and row that
            // listens for that follower's id.
            StatusTracker = statusTracker;
            AnalyticService = analyticService;
        }

        public INavigationService NavigationService { get; }

        public IDialogService DialogService { get; }

        /// <summary>
        /// Finds the parent account of a copying. FollowerGeneralCardViewModel queries it on each
        /// read, because the accounts can arrive after a card is built.
        /// </summary>
        public IParentAccountsRepository ParentAccountsRepository { get; }

        /// <summary>
        /// Each consumer creates its own equity source from this factory.
        /// FollowerGeneralCardViewModel disposes the one it creates when it is disposed.
        /// </summary>
        public IFollowerEquityValueSourceFactory EquityValueSourceFactory { get; }

        public IFollowerFundsManagementService FundsManagementService { get; }

        public ICopyingManagementService CopyingManagementService { get; }

        public ISetEquityStopLossService SetEquityStopLossService { get; }

        public FollowerStatusTracker StatusTracker { get; }

        public IAnalyticService AnalyticService { get; }
    }
}
