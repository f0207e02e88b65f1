/*
 * Screen that stops the user's copying of one strategy and reports it to analytics. Opening it
 * tracks an opened event. The command marks the follower Stopping in the shared status tracker,
 * reads the follower's equity, then asks the copying management service to stop. Success tracks a
 * stopped event with that equity, marks the follower Stopped and closes the screen; failure sets
 * the status back to Replicating and shows an error box.
 */
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying
{
    /// <summary>
    /// Stops a copying; the screen closes once the server has stopped it.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StopCopyingViewModel))]
    public sealed class StopCopyingViewModel : ViewModelBase, INavigatableViewModel
    {
        private readonly IFollower _follower;
        private readonly FollowerFundsServices _services;

        public StopCopyingViewModel(IFollower follower, FollowerFundsServices services)
        {
            _follower = follower;
            _services = services;
            StrategyProviderTitleViewModel = new StrategyProviderTitleViewModel(follower.StrategyProvider);
            StopCopyingCommand = new AsyncCommand(StopAsync);
            IStrategyProvider s = follower.StrategyProvider;
            services.AnalyticService.Track(new StopCopyingOpenedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive));
        }

        public string AnalyticScreenId => "CopyStopCopying";

        public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        public IMobileCommand StopCopyingCommand { get; }

        private async System.Threading.Tasks.Task StopAsync()
        {
            // Set before the request, so anything reading the tracker sees the stop in progress
            // while the request runs.
            _services.StatusTracker.Set(_follower.Id, CopyingStatus.Stopping);
            using IFollowerEquityValueSource equity = _services.EquityValueSourceFactory.Create(_follower);
            // Read before stopping, so the analytics event carries the equity the copying had; a
            // missing value counts as 0. The equity source is disposed when the method returns, on
            // either branch.
            decimal equityBefore = equity.Value ?? 0;
            if (await _services.CopyingManagementService.StopCopyingAsync(_follower, PublicCancellationToken.None))
            {
                IStrategyProvider s = _follower.StrategyProvider;
                _services.AnalyticService.Track(new CopyingStoppedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive,
                    equityBefore));
                _services.StatusTracker.Set(_follower.Id, CopyingStatus.Stopped);
                _services.NavigationService.Close(this);
                return;
            }

            // The stop was refused, so the follower is shown as copying again before the error box
            // appears.
            _services.StatusTracker.Set(_follower.Id, CopyingStatus.Replicating);
            await _services.DialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, MobileStrings.Stop, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
