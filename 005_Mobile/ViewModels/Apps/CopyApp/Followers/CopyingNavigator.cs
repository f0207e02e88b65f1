/*
 * One shared entry point that opens each screen acting on one copying. Every Show method takes the
 * copying and hands the navigation service a function that builds the matching view model through
 * an injected factory. Nothing is built until that function runs, and each run can give a new
 * screen bound to that copying. FollowerDetailsViewModel, among others, calls these methods to
 * move from its page to the action screens.
 */
using Common.Domain.Copy.Followers;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// Opens the screens that act on one copying.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(CopyingNavigator))]
    public sealed class CopyingNavigator
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// There is one factory per screen, and each takes the copying that the screen acts on.
        /// </summary>
        private readonly IFactory<IFollower, AddFundsViewModel> _addFunds;
        private readonly IFactory<IFollower, RemoveFundsViewModel> _removeFunds;
        private readonly IFactory<IFollower, RestartCopyingViewModel> _restartCopying;
        private readonly IFactory<IFollower, StopCopyingViewModel> _stopCopying;
        private readonly IFactory<IFollower, SetEquityStopLossViewModel> _setEquityStopLoss;
        private readonly IFactory<IFollower, FollowerDetailsViewModel> _details;

        public CopyingNavigator(
            INavigationService navigationService,
            IFactory<IFollower, AddFundsViewModel> addFunds,
            IFactory<IFollower, RemoveFundsViewModel> removeFunds,
            IFactory<IFollower, RestartCopyingViewModel> restartCopying,
            IFactory<IFollower, StopCopyingViewModel> stopCopying,
            IFactory<IFollower, SetEquityStopLossViewModel> setEquityStopLoss,
            IFactory<IFollower, FollowerDetailsViewModel> details)
        {
            _navigationService = navigationService;
            _addFunds = addFunds;
            _removeFunds = removeFunds;
            _restartCopying = restartCopying;
            _stopCopying = stopCopying;
            _setEquityStopLoss = setEquityStopLoss;
            _details = details;
        }

        /// <summary>
        /// Each lambda captures the follower passed in, so whenever the navigation service calls
        /// it, the screen is built for that copying.
        /// </summary>
        public void ShowAddFunds(IFollower follower) => _navigationService.Navigate(() => _addFunds.Create(follower));

        public void ShowRemoveFunds(IFollower follower) => _navigationService.Navigate(() => _removeFunds.Create(follower));

        public void ShowRestartCopying(IFollower follower) => _navigationService.Navigate(() => _restartCopying.Create(follower));

        public void ShowStopCopying(IFollower follower) => _navigationService.Navigate(() => _stopCopying.Create(follower));

        public void ShowSetEquityStopLoss(IFollower follower) => _navigationService.Navigate(() => _setEquityStopLoss.Create(follower));

        public void ShowDetails(IFollower follower) => _navigationService.Navigate(() => _details.Create(follower));
    }
}
