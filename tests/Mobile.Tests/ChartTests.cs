using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.Drawings;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Navigation;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class ChartTests
    {
        [Fact]
        public void APeriodMadeFavouriteInThePeriodSelectorIsOfferedByTheChartsSheetAndTheDrawingToolOpensTheDrawings()
        {
            var favoriteItems = new RepositoryItemsCollection<ChartFramePeriod>();
            var favorites = Substitute.For<IFavoriteChartFramePeriodPersistenceService>();
            favorites.Items.Returns(favoriteItems);
            favorites.When(f => f.AddFavorite(Arg.Any<ChartFramePeriod>())).Do(call => favoriteItems.Add(call.Arg<ChartFramePeriod>()));
            var selection = new ChartFramePeriodSelectionService();
            var navigation = Substitute.For<INavigationService>();
            var chart = PhoneFullScreenChartViewModel.Create(Substitute.For<IChartViewModel>(), "EURUSD", selection, favorites,
                new ChartOptionsService(Substitute.For<IPlatformSpecificSettingsStorage>()), Substitute.For<IChartSettingsPersistenceService>(),
                Substitute.For<IChartIndicatorsService>(), Substitute.For<IMainThreadDrawingRepository>(), Substitute.For<IMainThreadDispatcher>(),
                Substitute.For<IValueViewModel<ConnectionStatusType>>(), navigation);
            var tools = chart.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel;
            var sheet = chart.ChartSheetViewModel.FramePeriodSheetViewModel;

            tools.ChartFramePeriodLongTapCommand.Execute();
            navigation.Received(1).Navigate<PeriodSelectorTabbedViewModel>();
            var selector = new PeriodSelectorTabbedViewModel(selection, favorites, navigation, Substitute.For<IFluidOnBoardingRibbonViewModel>());
            var m15 = ((PeriodSelectorTabViewModelBase)selector.SelectedTabViewModel).Items.Single(item => item.Text == "m15");
            m15.ToggleIsFavoriteCommand.Execute();

            var favorite = sheet.Items.OfType<IFavoriteChartFramePeriodViewModel>().Single();
            Assert.Equal("m15", favorite.Title);
            favorite.ClickCommand.Execute();
            Assert.Equal(new ChartFramePeriod(ChartFramePeriodType.TimeFrame, 15), selection.Current);

            tools.DrawingLongTapCommand.Execute();
            navigation.Received(1).Navigate<DrawingCollectionViewModel>();
        }

        [Fact]
        public void ChartOptionsAreAllShownUntilOneIsTurnedOffWhichIsKept()
        {
            long? kept = 0;
            var storage = Substitute.For<IPlatformSpecificSettingsStorage>();
            storage.GetLong(Arg.Any<string>()).Returns(_ => kept);
            storage.When(s => s.SetLong(Arg.Any<string>(), Arg.Any<long>())).Do(call => kept = call.Arg<long>());

            var options = new ChartOptionsService(storage);
            Assert.True(options.Options.HasFlag(ChartOption.Ask | ChartOption.Bid | ChartOption.Grid | ChartOption.PriceAlerts));

            options.Set(ChartOption.Ask, false);

            var reloaded = new ChartOptionsService(storage);
            Assert.False(reloaded.Options.HasFlag(ChartOption.Ask));
            Assert.True(reloaded.Options.HasFlag(ChartOption.Bid | ChartOption.Grid | ChartOption.PriceAlerts));
        }
    }
}
