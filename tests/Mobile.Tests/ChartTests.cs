using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Repositories.Collections;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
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
                Substitute.For<IUIThreadDispatcher>(), Substitute.For<IValueViewModel<ConnectionStatusType>>(), Substitute.For<IFactory<ChartPriceAlertsViewModel>>(), navigation);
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
        public void AHorizontalLineAddedToTheChartOpensItsToolsWhoseAlertToolOpensTheSymbolsPriceAlertsUntilTheLineIsRemoved()
        {
            var items = new RepositoryItemsCollection<IMainThreadDrawing>();
            var drawings = Substitute.For<IMainThreadDrawingRepository>();
            drawings.Items.Returns(items);
            drawings.When(d => d.Remove(Arg.Any<IMainThreadDrawing>())).Do(call => items.Remove(call.Arg<IMainThreadDrawing>()));
            var mainThread = Substitute.For<IMainThreadDispatcher>();
            mainThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            var uiThread = Substitute.For<IUIThreadDispatcher>();
            uiThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            var priceAlerts = Substitute.For<IFactory<ChartPriceAlertsViewModel>>();
            priceAlerts.Create().Returns(_ => new ChartPriceAlertsViewModel(new PriceAlertsListViewModel(Substitute.For<ICIdPriceAlertsRepository>(),
                Substitute.For<IPriceAlertService>(), Substitute.For<IAllWatchlistSymbolRepository>(), Substitute.For<ICurrentLinkedAccountProvider>(),
                Substitute.For<ISharingStatusDetectionService>())));
            var navigation = Substitute.For<INavigationService>();
            var chart = PhoneFullScreenChartViewModel.Create(Substitute.For<IChartViewModel>(), "EURUSD", new ChartFramePeriodSelectionService(),
                Substitute.For<IFavoriteChartFramePeriodPersistenceService>(), new ChartOptionsService(Substitute.For<IPlatformSpecificSettingsStorage>()),
                Substitute.For<IChartSettingsPersistenceService>(), Substitute.For<IChartIndicatorsService>(), drawings, mainThread, uiThread,
                Substitute.For<IValueViewModel<ConnectionStatusType>>(), priceAlerts, navigation);
            var tools = chart.ChartToolsPanelViewModel;

            items.Add(new HorizontalLinePrototype("EURUSD", "line"));
            Assert.Equal(SelectedToolsPanel.Drawing, tools.SelectedToolsPanel);
            Assert.True(tools.ChartDrawingToolsPanelViewModel.CreatePriceAlertCommand.CanExecute());
            tools.ChartDrawingToolsPanelViewModel.OpenPriceAlertScreenCommand.Execute();
            navigation.Received(1).Navigate(Arg.Is<INavigatableViewModel>(screen => ((ChartPriceAlertsViewModel)screen).SymbolName == "EURUSD"));

            tools.ChartDrawingToolsPanelViewModel.RemoveCommand.Execute();
            Assert.Empty(items);
            Assert.Equal(SelectedToolsPanel.Main, tools.SelectedToolsPanel);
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
