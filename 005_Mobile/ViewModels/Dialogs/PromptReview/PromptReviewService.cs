/*
 * Decides after each closed trade whether to ask for a store review. It asks at most once per
 * service instance, and only when the build enables it and the trade made at least the configured
 * profit in US dollars.
 */
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    [Export(typeof(IPromptReviewService))]
    public sealed class PromptReviewService : IPromptReviewService
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly INavigationService _navigationService;
        private bool _shown;

        public PromptReviewService(IAnalyticService analyticService, IBrowserService browserService, IBuildConfiguration buildConfiguration,
                                   INavigationService navigationService)
        {
            _analyticService = analyticService;
            _browserService = browserService;
            _buildConfiguration = buildConfiguration;
            _navigationService = navigationService;
        }

        public void OnTradeClosed(decimal profitInUsd)
        {
            // The threshold is inclusive; for example, with a threshold of 50 a profit of 49.99
            // returns here, while exactly 50 opens the prompt.
            if (_shown || !_buildConfiguration.ShowPromptReview || profitInUsd < _buildConfiguration.PromptReviewProfit)
            {
                return;
            }

            // Set before navigating, so a trade that closes while the prompt is opening cannot
            // open a second one.
            _shown = true;
            _navigationService.Navigate(() => new PromptReviewViewModel(_analyticService, _browserService, _buildConfiguration, _navigationService, profitInUsd));
        }
    }
}
