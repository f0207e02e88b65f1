/*
 * Shows the review prompt, and on either answer records one analytics event with the triggering
 * profit and whether the store was opened, then closes itself. Accepting also opens the configured
 * market URL in the external browser after closing.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    public sealed class PromptReviewViewModel : ViewModelBase, IPromptReviewViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Kept only for the analytics event, so the event reports the trade that triggered the
        /// prompt.
        /// </summary>
        private readonly decimal _profitInUsd;

        /// <summary>
        /// The browser service and the build configuration are captured only by the submit lambda;
        /// they are not stored as fields.
        /// </summary>
        public PromptReviewViewModel(IAnalyticService analyticService, IBrowserService browserService, IBuildConfiguration buildConfiguration,
                                     INavigationService navigationService, decimal profitInUsd)
        {
            _analyticService = analyticService;
            _navigationService = navigationService;
            _profitInUsd = profitInUsd;
            SubmitCommand = new MobileCommand(() =>
            {
                // Close comes first, so the event is tracked and the dialog is gone before the
                // external browser opens.
                Close(true);
                browserService.OpenExternalBrowser(buildConfiguration.MarketUrl);
            });
            CancelCommand = new MobileCommand(() => Close(false));
        }

        public string AnalyticScreenId => "PromptReview";

        public string Description => "Enjoying the app? Would you like to rate it in the store?";

        public IMobileCommand SubmitCommand { get; }

        public IMobileCommand CancelCommand { get; }

        private void Close(bool reviewOpened)
        {
            _analyticService.Track(new PromptReviewShownEvent(_profitInUsd, reviewOpened));
            _navigationService.Close(this);
        }
    }
}
