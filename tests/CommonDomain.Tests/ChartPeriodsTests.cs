using System;
using System.IO;
using Common.Domain.Application;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.Time;
using Core.Container;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class ChartPeriodsTests
    {
        [Fact]
        public void FavoritePeriodsAreHeldOnceAndKept()
        {
            var folder = Path.Combine(Path.GetTempPath(), "miriNexTests", Guid.NewGuid().ToString());
            var paths = Substitute.For<IApplicationSettingsFolderPathService>();
            paths.GetSettingsDirectory().Returns(folder);
            var context = Substitute.For<IComponentContext>();
            context.TryResolve(out Arg.Any<IApplicationSettingsFolderPathService>()).Returns(c => { c[0] = paths; return true; });

            var favorites = new FavoriteChartFramePeriodPersistenceService(context);
            favorites.AddFavorite(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15));
            favorites.AddFavorite(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15));
            favorites.AddFavorite(new ChartFramePeriod(ChartFramePeriodType.TickFrame, 100));
            favorites.RemoveFavorite(new ChartFramePeriod(ChartFramePeriodType.TickFrame, 100));

            var reloaded = new FavoriteChartFramePeriodPersistenceService(context);
            Directory.Delete(folder, true);
            Assert.Equal(new[] { new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15) }, reloaded.Items);
        }

        [Fact]
        public void InitialRangeAndHeikinAshiSwitch()
        {
            var clock = Substitute.For<ILocalTimeService>();
            clock.UtcNow.Returns(new DateTime(2026, 12, 14, 12, 0, 0, DateTimeKind.Utc));
            var periods = new TimeFramePeriodsService(clock);

            Assert.Equal(clock.UtcNow.AddMinutes(-15 * 200), periods.GetInitialStartDateFor(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15)));
            Assert.Equal(clock.UtcNow.AddDays(-1), periods.GetInitialStartDateFor(new ChartFramePeriod(ChartFramePeriodType.TickFrame, 100)));

            var heikinAshi = new IsChartFramePeriodChangedToHeikinAshiService();
            var h1 = new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 60);
            var heikinAshiH1 = new ChartFramePeriod(ChartFramePeriodType.HeikinAshiFrame, 60);
            Assert.True(heikinAshi.IsChartFramePeriodChangedToHeikinAshi(h1, heikinAshiH1));
            Assert.False(heikinAshi.IsChartFramePeriodChangedToHeikinAshi(heikinAshiH1, heikinAshiH1));
        }
    }
}
