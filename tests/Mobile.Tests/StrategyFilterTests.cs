/*
 * Checks that the followers-count filter and the performance fee range each narrow which
 * strategies match, and that each change to the filter raises Changed once.
 */
using Common.Domain.Analytic;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class StrategyFilterTests
    {
        [Fact]
        public void CopiersAndFeeRangesEachNarrowTheStrategies()
        {
            var filter = new StrategyProvidersFilterViewModel(Substitute.For<IStrategyRoiRepository>(), Substitute.For<IAnalyticService>());
            var changes = 0;
            filter.Changed += () => changes++;
            var popular = Substitute.For<IStrategyProvider>();
            popular.FollowersCount.Returns(412);
            popular.PerformanceFee.Returns(0.2m);
            var small = Substitute.For<IStrategyProvider>();
            small.FollowersCount.Returns(57);

            // MoreThan100 keeps the strategy with 412 followers and excludes the one with 57.
            filter.SelectedStrategyFollowersAmount = StrategyFollowersAmount.MoreThan100;
            Assert.True(filter.Matches(popular));
            Assert.False(filter.Matches(small));

            // An upper fee bound of 10 now excludes the popular strategy, whose performance fee is
            // 0.2.
            filter.PerformanceFeeRangeViewModel.To = 10;
            Assert.False(filter.Matches(popular));
            // One Changed event for the followers setting and one for the fee bound.
            Assert.Equal(2, changes);
        }
    }
}
