using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Drawings;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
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
            var navigation = NavigationSubstitute.Create();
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

        [Fact]
        public void ATappedBbspLevelOpensItsTargetsSheetWhoseSwitchShowsAllLevelsAndWhoseDetailsHaveThePrices()
        {
            var build = Substitute.For<IBuildConfiguration>();
            build.IsBbspEnabled.Returns(true);
            var bbsp = Substitute.For<IBbspTargetSource>();
            bbsp.GetTargetAsync("EURUSD", Arg.Any<IPublicCancellationToken>()).Returns(new BbspTarget
            {
                SymbolName = "EURUSD", Kind = BbspTargetKind.Short, Term = "Intraday", EntryPrice = 1.1, PivotPrice = 1.102, ConfirmationPrice = 1.0995,
                MinTargetPrice = 1.099, TargetPrice = 1.098, MaxTargetPrice = 1.097, AlternativeTargetPrice = 1.104
            });
            var trendBars = Substitute.For<ITrendBarSource>();
            trendBars.GetTrendBarsAsync("EURUSD", Arg.Any<int>(), Arg.Any<int>(), Arg.Any<IPublicCancellationToken>()).Returns(Array.Empty<TrendBar>());
            var uiThread = Substitute.For<IUIThreadDispatcher>();
            uiThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            var selection = new ChartFramePeriodSelectionService();
            var options = new ChartOptionsService(Substitute.For<IPlatformSpecificSettingsStorage>());
            var chart = new ChartViewModel(selection, options, Substitute.For<IColorConfigurationProvider>(), Substitute.For<IApplicationThemeForUIThreadProvider>(),
                Substitute.For<IMainThreadDrawingRepository>(), trendBars, Substitute.For<ISymbolQuoteSource>(), uiThread, Substitute.For<IChartIndicatorsService>(),
                Substitute.For<ICIdPriceAlertsRepository>(), Substitute.For<ITradingService>(), Substitute.For<ITradingCentralTargetSource>(), bbsp, build, "EURUSD");
            var navigation = NavigationSubstitute.Create();
            var fullScreen = PhoneFullScreenChartViewModel.Create(chart, "EURUSD", selection, Substitute.For<IFavoriteChartFramePeriodPersistenceService>(), options,
                Substitute.For<IChartSettingsPersistenceService>(), Substitute.For<IChartIndicatorsService>(), Substitute.For<IMainThreadDrawingRepository>(),
                Substitute.For<IMainThreadDispatcher>(), Substitute.For<IValueViewModel<ConnectionStatusType>>(), navigation);

            var levels = chart.PanelsCollectionViewModel.MainPanelViewModel.BbspTarget.MainThreadTradingCentralViewModel.Levels;
            Assert.Equal(new[] { "Entry", "Target", "Pivot" }, levels.Select(level => level.Title));
            levels[1].TapCommand.Execute();
            Assert.Equal(ChartSheetKind.BbspLongShort, fullScreen.ChartSheetViewModel.SelectedSheet);
            var sheet = fullScreen.ChartSheetViewModel.BbspLongShortTargetSheetViewModel.ContentViewModel;
            sheet.SettingsViewModel.DisplayAllLevels = true;
            Assert.Equal(7, levels.Count);

            sheet.HeaderViewModel.ShowDetailsCommand.Execute();
            navigation.Received(1).Navigate(Arg.Is<BbspLongShortTargetDetailsScreenViewModel>(details =>
                details.PricesViewModel.TargetPrice == "1.098" && details.PricesViewModel.PivotPrice == "1.102" && details.CommonDetailsViewModel.TargetTitle == "Short EURUSD"));
        }
    }
}
