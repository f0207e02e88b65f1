using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Chart;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Copy;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.Watchlist;
using Common.Domain.Geometry;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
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
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.Views.Drawings;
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
                Substitute.For<ISharingStatusDetectionService>(), Substitute.For<IAnalyticService>())));
            var navigation = NavigationSubstitute.Create();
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
            var chartSource = Substitute.For<IChartSourceRepository>();
            var uiThread = Substitute.For<IUIThreadDispatcher>();
            uiThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            var selection = new ChartFramePeriodSelectionService();
            var options = new ChartOptionsService(Substitute.For<IPlatformSpecificSettingsStorage>());
            var chart = new ChartViewModel(selection, options, Substitute.For<IColorConfigurationProvider>(), Substitute.For<IApplicationThemeForUIThreadProvider>(),
                Substitute.For<IMainThreadDrawingRepository>(), chartSource, Substitute.For<ISymbolQuoteSource>(), uiThread, Substitute.For<IChartIndicatorsService>(),
                Substitute.For<ICIdPriceAlertsRepository>(), Substitute.For<ITradingService>(), Substitute.For<ITradingCentralTargetSource>(), bbsp, build, "EURUSD");
            var navigation = NavigationSubstitute.Create();
            var fullScreen = PhoneFullScreenChartViewModel.Create(chart, "EURUSD", selection, Substitute.For<IFavoriteChartFramePeriodPersistenceService>(), options,
                Substitute.For<IChartSettingsPersistenceService>(), Substitute.For<IChartIndicatorsService>(), Substitute.For<IMainThreadDrawingRepository>(),
                Substitute.For<IMainThreadDispatcher>(), Substitute.For<IUIThreadDispatcher>(), Substitute.For<IValueViewModel<ConnectionStatusType>>(),
                Substitute.For<IFactory<ChartPriceAlertsViewModel>>(), navigation);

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

        [Fact]
        public void APositionOrAPendingOrderSelectedOnTheChartShowsItsToolsUntilTheOrdersCrossCancelsIt()
        {
            var symbol = Substitute.For<ISymbol>();
            symbol.Name.Returns("EURUSD");
            symbol.Digits.Returns(5);
            var quotes = Substitute.For<ISymbolQuoteSource>();
            quotes.TryGetQuotes("EURUSD", out Arg.Any<Quote>(), out Arg.Any<Quote>()).Returns(call =>
            {
                (call[1], call[2]) = (new Quote(1.1m, default), new Quote(1.1001m, default));
                return true;
            });
            var trading = new TradingService(quotes, Substitute.For<ICurrentLinkedAccountProvider>(),
                new CopyTradingConnection(new ServerConnection("127.0.0.1", 0), Substitute.For<ICIdMainConnectionManager>()),
                Substitute.For<Common.Domain.Watchlist.IAllWatchlistSymbolRepository>());
            trading.Send(new TradeOrder(symbol, OrderType.Limit, TradeSide.Buy, 1000m, 1.09m, null, 1.08m, false, null, null));
            trading.Send(new TradeOrder(symbol, OrderType.Market, TradeSide.Sell, 2000m, null, null, null, false, null, null));
            var chartSource = Substitute.For<IChartSourceRepository>();
            var selection = new ChartFramePeriodSelectionService();
            var options = new ChartOptionsService(Substitute.For<IPlatformSpecificSettingsStorage>());
            var chart = new ChartViewModel(selection, options, Substitute.For<IColorConfigurationProvider>(), Substitute.For<IApplicationThemeForUIThreadProvider>(),
                Substitute.For<IMainThreadDrawingRepository>(), chartSource, quotes, new ThreadDispatcher(action => action(), () => true), Substitute.For<IChartIndicatorsService>(),
                Substitute.For<ICIdPriceAlertsRepository>(), trading, Substitute.For<ITradingCentralTargetSource>(), Substitute.For<IBbspTargetSource>(),
                Substitute.For<IBuildConfiguration>(), "EURUSD");
            var fullScreen = PhoneFullScreenChartViewModel.Create(chart, "EURUSD", selection, Substitute.For<IFavoriteChartFramePeriodPersistenceService>(), options,
                Substitute.For<IChartSettingsPersistenceService>(), Substitute.For<IChartIndicatorsService>(), Substitute.For<IMainThreadDrawingRepository>(),
                Substitute.For<IMainThreadDispatcher>(), Substitute.For<IUIThreadDispatcher>(), Substitute.For<IValueViewModel<ConnectionStatusType>>(),
                Substitute.For<IFactory<ChartPriceAlertsViewModel>>(), NavigationSubstitute.Create(), Tools(quotes, Substitute.For<IPriceAlertService>()));
            var items = chart.PanelsCollectionViewModel.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel;

            var position = items.Items.OfType<IChartPositionViewModel>().Single();
            items.TopItem = position;
            Assert.Equal(SelectedToolsPanel.Position, fullScreen.ChartToolsPanelViewModel.SelectedToolsPanel);
            var order = items.Items.OfType<IChartPendingOrderViewModel>().Single();
            Assert.Equal((1.09, 1.08), (order.EntryPriceViewModel.Price, order.StopLossViewModel.ProtectionPrice));
            items.TopItem = order;
            Assert.Equal(SelectedToolsPanel.Order, fullScreen.ChartToolsPanelViewModel.SelectedToolsPanel);
            Assert.True(order.EntryPriceViewModel.PendingOrderDetails.IsSelected);

            order.EntryPriceViewModel.PendingOrderDetails.CloseCommand.Execute();
            Assert.Empty(trading.Orders);
            Assert.IsAssignableFrom<IChartPositionViewModel>(Assert.Single(items.Items));
            Assert.Equal(SelectedToolsPanel.Main, fullScreen.ChartToolsPanelViewModel.SelectedToolsPanel);
        }

        [Fact]
        public void AHorizontalLinesSheetsSetItsWidthAndTurnItIntoAnAskAlertAtItsPrice()
        {
            var items = new RepositoryItemsCollection<IMainThreadDrawing>();
            var drawings = Substitute.For<IMainThreadDrawingRepository>();
            drawings.Items.Returns(items);
            drawings.When(d => d.Remove(Arg.Any<IMainThreadDrawing>())).Do(call => items.Remove(call.Arg<IMainThreadDrawing>()));
            var inline = new ThreadDispatcher(action => action(), () => true);
            var quotes = Substitute.For<ISymbolQuoteSource>();
            quotes.TryGetQuotes("EURUSD", out Arg.Any<Quote>(), out Arg.Any<Quote>()).Returns(call =>
            {
                (call[1], call[2]) = (new Quote(1.1m, new DigitsInfo(5, 4)), new Quote(1.1001m, new DigitsInfo(5, 4)));
                return true;
            });
            var alerts = Substitute.For<IPriceAlertService>();
            alerts.AddPriceAlertAsync(default, default, default, default, default, default, default).ReturnsForAnyArgs(7L);
            var chartViewModel = Substitute.For<IChartViewModel>();
            chartViewModel.PanelsCollectionViewModel.MainPanelViewModel.PanelContext.ChartContext.CrosshairToolModel.Returns(new CrosshairToolModel());
            chartViewModel.PanelsCollectionViewModel.MainPanelViewModel.PanelContext.ChartContext.DrawingSelection.Returns(new DrawingSelection());
            var chart = PhoneFullScreenChartViewModel.Create(chartViewModel, "EURUSD", new ChartFramePeriodSelectionService(),
                Substitute.For<IFavoriteChartFramePeriodPersistenceService>(), new ChartOptionsService(Substitute.For<IPlatformSpecificSettingsStorage>()),
                Substitute.For<IChartSettingsPersistenceService>(), Substitute.For<IChartIndicatorsService>(), drawings, inline, inline,
                Substitute.For<IValueViewModel<ConnectionStatusType>>(), Substitute.For<IFactory<ChartPriceAlertsViewModel>>(), NavigationSubstitute.Create(),
                Tools(quotes, alerts));
            var tools = chart.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel;
            var line = new HorizontalLinePrototype("EURUSD", "line") { Price = 1.2 };
            items.Add(line);

            tools.OpenDrawingEditorSheetCommand.Execute();
            var thickness = chart.ChartSheetViewModel.DrawingDetailsSheetViewModel.Parameters.Last();
            thickness.TapCommand.Execute();
            Assert.Same(thickness, chart.ChartSheetViewModel.DrawingDetailsSheetViewModel.SelectedParameter);
            thickness.ContainedParameters.OfType<DrawingNumberParameterViewModel<int>>().Single().Value = 3;
            Assert.Equal((3, SheetDrawingParameterIcon.LineThicknessIconThick), (line.LineWidth, thickness.Icon));

            tools.CreatePriceAlertCommand.Execute();
            var sheet = chart.ChartSheetViewModel.CreatePriceAlertSheetViewModel;
            Assert.Equal(ChartSheetKind.CreatePriceAlert, chart.ChartSheetViewModel.SelectedSheet);
            Assert.Equal((1.2m, "Ask ≥", "Ask 1.10010"), (sheet.Price, sheet.AskPriceAlertTitle, sheet.AskPriceAlertDetails));
            sheet.CreateAskPriceAlertCommand.Execute();
            alerts.Received(1).AddPriceAlertAsync("EURUSD", QuoteType.Ask, ConditionType.GreaterOrEqual, 1.2m, string.Empty, true, Arg.Any<IPublicCancellationToken>());
            Assert.Empty(items);
            Assert.Null(chart.ChartSheetViewModel.SelectedSheet);
        }

        [Fact]
        public void ATapOnTheChartSelectsTheDrawingUnderTheFingerAndATapAwayFromThemSelectsNone()
        {
            var line = Substitute.For<IHorizontalLine>();
            line.SymbolName.Returns("EURUSD");
            line.Price.Returns(1.1);
            var drawings = Substitute.For<IMainThreadDrawingRepository>();
            drawings.Items.Returns(new RepositoryItemsCollection<IMainThreadDrawing> { line });
            var panel = Substitute.For<IPanelContext>();
            panel.YTransformation.GetPixelByPrice(1.1).Returns(100);
            panel.ChartContext.SymbolName.Returns("EURUSD");
            panel.ChartContext.Mode.Returns(new ChartModeValueSource());
            var selection = new DrawingSelection();
            panel.ChartContext.DrawingSelection.Returns(selection);
            var taps = Substitute.For<ISingleTapGestureRecognizer>();
            var tapFactory = Substitute.For<ISingleTapGestureRecognizerFactory>();
            tapFactory.Create(Arg.Any<IView>()).Returns(taps);
            var mainThread = Substitute.For<IMainThreadDispatcher>();
            mainThread.ExecuteAsync(Arg.Do<Action>(action => action()), Arg.Any<DispatcherPriority>(), Arg.Any<IPublicCancellationToken>()).Returns(Task.CompletedTask);
            using var controller = new DrawingsController(Substitute.For<IDrawingsView>(), Substitute.For<IViewWithSize, IView>(), panel, drawings,
                AllDrawingsMatchFilter.Instance, tapFactory, mainThread);

            taps.SingleTap += Raise.Event<Action<PixelCoordinates>>(new PixelCoordinates(50, 104));
            Assert.Same(line, selection.Drawing);

            taps.SingleTap += Raise.Event<Action<PixelCoordinates>>(new PixelCoordinates(50, 300));
            Assert.Null(selection.Drawing);
        }

        private static ChartToolsServices Tools(ISymbolQuoteSource quotes, IPriceAlertService alerts)
        {
            return new ChartToolsServices(Substitute.For<IFactory<TradeServices>>(), alerts, quotes, Substitute.For<IColorSelectionService>(), Substitute.For<IAnalyticService>(),
                Substitute.For<IFactory<SymbolOverviewServices>>(),
                new SymbolRepository(new CopyTradingConnection(new ServerConnection("127.0.0.1", 0), Substitute.For<ICIdMainConnectionManager>())));
        }
    }
}
