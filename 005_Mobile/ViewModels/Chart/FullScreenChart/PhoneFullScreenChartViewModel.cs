/*
 * Builds and owns the phone's full-screen chart screen. The static Create wires one chart's sheets
 * and tools panels together through callbacks. The sheets and tools panel are declared before they
 * exist so that closures can reach them. Drawing selections and target taps open the matching
 * sheets, and the chart's top price scrollable item picks which tools panel shows. Every
 * subscription made there is paired with a teardown step appended to one disposal delegate, which
 * Dispose runs. Without tools services, only the parts that need none are built, and the wiring
 * that depends on the rest is skipped.
 */
using System;
using System.ComponentModel;
using Common.Domain.Analytic.Events;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.Drawings;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart on a phone: the chart, its tools panel and sheets, the connection banner; back closes it.
    /// </summary>
    public sealed class PhoneFullScreenChartViewModel : ViewModelBase, IPhoneFullScreenChartViewModel, IDisposable
    {
        /// <summary>
        /// Accumulates teardown steps as a multicast delegate. Create sets it to the drawing tools'
        /// Dispose and appends every other step with +=, so Dispose runs them in the order they
        /// were added. It stays null when the constructor is used without Create.
        /// </summary>
        private Action _dispose;

        public PhoneFullScreenChartViewModel(
            IChartViewModel chartViewModel,
            IChartToolsPanelViewModel chartToolsPanelViewModel,
            IChartSheetViewModel chartSheetViewModel,
            IValueViewModel<ConnectionStatusType> connectionStatusViewModel,
            INavigationService navigationService)
        {
            ChartViewModel = chartViewModel;
            ChartToolsPanelViewModel = chartToolsPanelViewModel;
            ChartSheetViewModel = chartSheetViewModel;
            ConnectionStatusViewModel = connectionStatusViewModel;
            // The command closes this very instance through the navigation service it was given;
            // the service is kept nowhere else.
            BackCommand = new MobileCommand(() => navigationService.Close(this));
        }

        /// <summary>
        /// The full-screen chart of a chart: its sheets (plot type, favourite periods, options, indicators, drawing tools, the Trading Central or
        /// BBSP target tapped on the chart), main tools over the chart's period and plot type, and the tools of the drawing last added.
        /// Given the tools' services, the chart also offers the tools of the position, order or price alert selected on it (with the sheet that
        /// moves an alert), the crosshair tools, and the drawing's details, coordinates and price alert sheets.
        /// </summary>
        public static PhoneFullScreenChartViewModel Create(IChartViewModel chartViewModel, string symbolName,
                                                           IChartFramePeriodSelectionService periodSelection,
                                                           IFavoriteChartFramePeriodPersistenceService favoritePeriods,
                                                           ChartOptionsService chartOptions, IChartSettingsPersistenceService chartSettings,
                                                           IChartIndicatorsService indicators, IMainThreadDrawingRepository drawings,
                                                           IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher,
                                                           IValueViewModel<ConnectionStatusType> connectionStatusViewModel,
                                                           IFactory<ChartPriceAlertsViewModel> priceAlertsFactory,
                                                           INavigationService navigationService, ChartToolsServices tools = null)
        {
            // The colors, the main panel's context and its plot type are read once here and shared
            // by every sheet and panel built below.
            var colors = chartViewModel.ColorsViewModel;
            var mainPanelContext = chartViewModel.PanelsCollectionViewModel.MainPanelViewModel.PanelContext;
            var plotType = chartViewModel.PanelsCollectionViewModel.MainPanelViewModel.PlotTypeViewModel;
            // The chart's analytic events are told with its period and plot type at the time.
            Action<Func<ChartFramePeriod, ChartPlotType, IAnalyticEvent>> track =
                create => tools?.AnalyticService.Track(create(periodSelection.Current, plotType.PlotType));
            // Declared null first so the close callbacks below can capture the variable. They read
            // it only when invoked, by which time the ChartSheetViewModel assigned below is in
            // place.
            ChartSheetViewModel sheets = null;
            // The target sheets start empty; ShowTarget and ShowBbspTarget fill their content when
            // a target is tapped.
            var targetSheet = new TradingCentralChartTargetSheetViewModel();
            var targetSettings = new TargetSettingsViewModel();
            var bbspNeutralSheet = new BbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>();
            var bbspLongShortSheet = new BbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>();
            // Kept in a local because the price alerts tools panel receives the same instance as
            // the sheet does. Without tools services it is null, like the other alert and drawing
            // sheets.
            var editAlertSheet = tools != null ? new ChartEditPriceAlertSheetViewModel(colors, tools.PriceAlertService, mainPanelContext) : null;
            var createAlertSheet = tools != null
                ? new ChartCreatePriceAlertSheetViewModel(colors, tools.PriceAlertService, tools.QuoteSource, drawings, mainThreadDispatcher, symbolName, () => sheets.Hide(),
                    tools.AnalyticService)
                : null;
            // Its command hides the sheet first, then navigates to the drawing list.
            var detailsSheet = tools != null
                ? new DrawingDetailsSheetViewModel(colors, tools.ColorSelectionService, tools.QuoteSource, new MobileCommand(() =>
                {
                    sheets.Hide();
                    navigationService.Navigate<DrawingCollectionViewModel>();
                }))
                : null;
            var coordinatesSheet = tools != null ? new DrawingCoordinatesSheetViewModel(colors, tools.QuoteSource) : null;
            IPanelViewModel mainPanelViewModel = chartViewModel.PanelsCollectionViewModel.MainPanelViewModel;
            // The trade sheet gets the price at the main panel's vertical middle, resolved each
            // time the delegate runs. With a height of 600 it asks the Y transformation for the
            // price at pixel 300. With no Y transformation, or a height of zero or less, it gets
            // null.
            var symbolTradeSheet = tools?.CreateSymbolTradeSheet(symbolName, () =>
                mainPanelViewModel.PanelContext.YTransformation is IYTransformation y && mainPanelViewModel.SizeProvider.Height > 0
                    ? y.GetPriceByPixel(mainPanelViewModel.SizeProvider.Height / 2)
                    : null);
            // The plot type, period, indicator and drawings sheets close through sheets.Hide. The
            // indicator and drawings callbacks only track analytics events, and the trade, target,
            // alert and drawing sheets built above are handed in as they are, nulls included.
            sheets = new ChartSheetViewModel(colors)
            {
                PlotTypeSheetViewModel = new ChartPlotTypeSheetViewModel(colors, plotType, type =>
                {
                    // A chosen plot type is applied and tracked only when the plot type view model
                    // is a MainPanelStateViewModel; for any other kind, the choice does nothing
                    // here.
                    if (plotType is MainPanelStateViewModel state)
                    {
                        // The old type is taken before the assignment so the event carries both
                        // the old and the new type. The callback's plot argument is ignored in
                        // favour of these explicit values.
                        ChartPlotType previous = state.PlotType;
                        state.PlotType = type;
                        track((period, _) => new ChartTypeChangedEvent(symbolName, period, type, previous));
                    }
                }, () => sheets.Hide()),
                FramePeriodSheetViewModel = new ChartFramePeriodSheetViewModel(colors, periodSelection, favoritePeriods,
                    new MobileCommand(() =>
                    {
                        // The sheet is hidden before navigating to the full period selector.
                        sheets.Hide();
                        navigationService.Navigate<PeriodSelectorTabbedViewModel>();
                    }), () => sheets.Hide()),
                OptionsSheetViewModel = new ChartOptionsSheetViewModel(colors, chartOptions, chartSettings),
                IndicatorSheetViewModel = new ChartIndicatorSheetViewModel(colors, indicators, navigationService, () => sheets.Hide(),
                    name => track((period, plot) => new IndicatorAddedEvent(symbolName, period, plot, name))),
                DrawingsSheetViewModel = new ChartDrawingsSheetViewModel(colors, drawings, mainThreadDispatcher, symbolName, () => sheets.Hide(),
                    type => track((period, plot) => new ToolAppliedEvent(type.ToString(), symbolName, period, plot))),
                SymbolTradeSheetViewModel = symbolTradeSheet,
                TradingCentralTargetSheetViewModel = targetSheet,
                BbspNeutralTargetSheetViewModel = bbspNeutralSheet,
                BbspLongShortTargetSheetViewModel = bbspLongShortSheet,
                EditPriceAlertSheetViewModel = editAlertSheet,
                CreatePriceAlertSheetViewModel = createAlertSheet,
                DrawingDetailsSheetViewModel = detailsSheet,
                DrawingCoordinatesSheetViewModel = coordinatesSheet
            };
            // Null until assigned below, for the same reason as sheets: the drawing, crosshair and
            // main tools callbacks capture it before it exists.
            ChartToolsPanelViewModel toolsPanel = null;
            var drawingTools = new ChartDrawingToolsPanelViewModel(colors, sheets, drawings, mainThreadDispatcher, uiThreadDispatcher, symbolName,
                priceAlertsFactory, navigationService, isShown =>
                {
                    // The drawing's tools give way to the main tools only while they are the ones shown.
                    if (isShown || toolsPanel.SelectedToolsPanel == SelectedToolsPanel.Drawing)
                    {
                        // For example, isShown true switches to Drawing from any panel, while
                        // isShown false with the Crosshair panel up changes nothing.
                        toolsPanel.Show(isShown ? SelectedToolsPanel.Drawing : SelectedToolsPanel.Main);
                    }
                });
            // Its close callback returns to Main only while Crosshair is still the panel shown, so
            // a later switch to another panel is not undone.
            var crosshairTools = tools != null
                ? new ChartCrosshairToolsPanelViewModel(colors, mainPanelContext, tools.QuoteSource, () =>
                {
                    if (toolsPanel.SelectedToolsPanel == SelectedToolsPanel.Crosshair)
                    {
                        toolsPanel.Show(SelectedToolsPanel.Main);
                    }
                })
                : null;
            // Position, order and price alert tools exist only with tools services. A null entry
            // makes JoinSelection treat that kind of item as no selection.
            toolsPanel = new ChartToolsPanelViewModel(colors)
            {
                ChartDrawingToolsPanelViewModel = drawingTools,
                ChartCrosshairToolsPanelViewModel = crosshairTools,
                ChartPositionToolsPanelViewModel = tools != null ? new ChartPositionToolsPanelViewModel(colors, tools.TradeServices) : null,
                ChartOrderToolsPanelViewModel = tools != null ? new ChartOrderToolsPanelViewModel(colors, tools.TradeServices) : null,
                ChartPriceAlertsToolsPanelViewModel = tools != null ? new ChartPriceAlertsToolsPanelViewModel(colors, sheets, editAlertSheet, tools.PriceAlertService, tools.AnalyticService) : null
            };
            // The main tools' crosshair action turns the crosshair tools on, when they were built,
            // and then shows the Crosshair panel.
            toolsPanel.ChartMainToolsPanelViewModel = new ChartMainToolsPanelViewModel(colors, sheets, periodSelection, plotType,
                navigationService, () =>
                {
                    crosshairTools?.TurnOn();
                    toolsPanel.Show(SelectedToolsPanel.Crosshair);
                });
            // The disposal chain begins with the drawing tools, then the symbol trade sheet, then
            // the steps appended below.
            var fullScreenChart = new PhoneFullScreenChartViewModel(chartViewModel, toolsPanel, sheets, connectionStatusViewModel, navigationService);
            fullScreenChart._dispose = drawingTools.Dispose;
            fullScreenChart._dispose += () => symbolTradeSheet?.Dispose();
            if (tools != null)
            {
                // A drawing selected by a tap on the chart is the one worked on; a tap away from them all leaves none.
                DrawingSelection drawingSelection = mainPanelContext.ChartContext.DrawingSelection;

                void OnDrawingSelected()
                {
                    // The drawing is read on the thread that raised Selected, and only the
                    // selecting is moved to the UI thread, so a later selection cannot change
                    // which drawing this call selects.
                    IMainThreadDrawing drawing = drawingSelection.Drawing;
                    uiThreadDispatcher.ExecuteAsync(() => drawingTools.Select(drawing));
                }

                void OnDrawingChanged(object sender, PropertyChangedEventArgs e)
                {
                    if (e.PropertyName == nameof(ChartDrawingToolsPanelViewModel.Drawing))
                    {
                        // The drawing tools' Drawing is the single source for the create-alert,
                        // details and coordinates sheets, and all three follow it on every change,
                        // null included.
                        createAlertSheet.Drawing = detailsSheet.Drawing = coordinatesSheet.Drawing = drawingTools.Drawing;
                        // When the drawing goes away, only a sheet that belongs to a drawing is
                        // hidden. For example, an open options sheet stays, while an open
                        // DrawingDetails sheet closes.
                        if (drawingTools.Drawing == null
                            && sheets.SelectedSheet is ChartSheetKind.CreatePriceAlert or ChartSheetKind.DrawingDetails or ChartSheetKind.DrawingCoordinates)
                        {
                            sheets.Hide();
                        }
                    }
                }

                // Each subscription is matched by an unsubscription in the disposal step below,
                // which also disposes the crosshair tools and the three drawing sheets.
                drawingTools.PropertyChanged += OnDrawingChanged;
                drawingSelection.Selected += OnDrawingSelected;
                fullScreenChart._dispose += () =>
                {
                    drawingTools.PropertyChanged -= OnDrawingChanged;
                    drawingSelection.Selected -= OnDrawingSelected;
                    crosshairTools.Dispose();
                    createAlertSheet.Dispose();
                    detailsSheet.Dispose();
                    coordinatesSheet.Dispose();
                };
            }

            // Target taps and the selection-driven tools panels are wired only when the main panel
            // is the concrete MainPanelViewModel, which raises the target events.
            if (chartViewModel.PanelsCollectionViewModel.MainPanelViewModel is MainPanelViewModel mainPanel)
            {
                // Holds the trade view model of the last target shown. It is disposed when the
                // next target replaces it or when the screen is disposed, and it stays null
                // without tools services.
                TargetTradeViewModel targetTrade = null;

                void ShowTarget(ITradingCentralTarget target)
                {
                    targetTrade?.Dispose();
                    targetTrade = tools?.CreateTargetTrade(target);
                    // The action content is rebuilt for every tap, and one TargetSettingsViewModel
                    // is shared across all targets.
                    targetSheet.TargetActionSheetContentViewModel = new TradingCentralTargetActionSheetContentViewModel(target, targetSettings,
                        navigationService, targetTrade);
                    // Toggle runs only when another sheet, or none, is selected, so tapping a
                    // second target while this sheet is open just swaps the content.
                    if (sheets.SelectedSheet != ChartSheetKind.TradingCentral)
                    {
                        sheets.Toggle(ChartSheetKind.TradingCentral);
                    }
                }

                void ShowBbspTarget(BbspTargetViewModel target)
                {
                    var content = new BbspTargetChartSheetContentViewModel(target, navigationService);
                    // Neutral targets go to the neutral sheet, and every other kind goes to the
                    // long/short sheet.
                    ChartSheetKind kind = target.Target.Kind == BbspTargetKind.Neutral ? ChartSheetKind.BbspNeutral : ChartSheetKind.BbspLongShort;
                    if (kind == ChartSheetKind.BbspNeutral)
                    {
                        bbspNeutralSheet.ContentViewModel = content;
                    }
                    else
                    {
                        bbspLongShortSheet.ContentViewModel = content;
                    }

                    if (sheets.SelectedSheet != kind)
                    {
                        sheets.Toggle(kind);
                    }
                }

                // JoinSelection returns its own unsubscribe action, which joins the disposal
                // chain.
                fullScreenChart._dispose += JoinSelection(mainPanel.ChartPriceScrollables.MainThreadViewModel, toolsPanel, sheets);
                mainPanel.TradingCentralTargetSelected += ShowTarget;
                mainPanel.BbspTargetSelected += ShowBbspTarget;
                fullScreenChart._dispose += () =>
                {
                    mainPanel.TradingCentralTargetSelected -= ShowTarget;
                    mainPanel.BbspTargetSelected -= ShowBbspTarget;
                    targetTrade?.Dispose();
                };
            }

            return fullScreenChart;
        }

        /// <summary>
        /// The position, order or price alert selected on the chart shows its tools (where the chart offers them); once none is,
        /// the main tools come back. The selected one's tools keep working on it as the chart's items are made anew.
        /// </summary>
        private static Action JoinSelection(IChartPriceScrollablesMainThreadViewModel scrollables, ChartToolsPanelViewModel toolsPanel, ChartSheetViewModel sheets)
        {
            // Shared across OnSelected calls: the item whose tools were last shown, or null for
            // none.
            object selected = null;

            void OnSelected(object sender, PropertyChangedEventArgs e)
            {
                // Only changes to the top item matter; every other property change is ignored.
                if (e.PropertyName != nameof(IChartPriceScrollablesMainThreadViewModel.TopItem))
                {
                    return;
                }

                // Each arm matches only if the chart offers that kind's tools panel, and it sets
                // the panel's item as a side effect before the comparison below. An item whose
                // tools are missing, or any other item, becomes (null, Main).
                var (item, panel) = scrollables.TopItem switch
                {
                    ChartPositionViewModel position when toolsPanel.ChartPositionToolsPanelViewModel is ChartPositionToolsPanelViewModel tools
                        => ((object)(tools.Position = position.Position), SelectedToolsPanel.Position),
                    ChartPendingOrderViewModel order when toolsPanel.ChartOrderToolsPanelViewModel is ChartOrderToolsPanelViewModel tools
                        => (tools.Order = order.Order, SelectedToolsPanel.Order),
                    ChartPriceAlertViewModel alert when toolsPanel.ChartPriceAlertsToolsPanelViewModel is ChartPriceAlertsToolsPanelViewModel tools
                        => (tools.Alert = alert.Alert, SelectedToolsPanel.PriceAlerts),
                    _ => (null, SelectedToolsPanel.Main)
                };
                // Equals handles null on either side, so repeated notifications with no item, or
                // with the same item, go no further.
                if (Equals(item, selected))
                {
                    return;
                }

                selected = item;
                // A new item always switches panels. Losing the item switches back to Main only
                // from a position, order or price alert panel, so an open Drawing or Crosshair
                // panel is left alone.
                if (item != null || toolsPanel.SelectedToolsPanel is SelectedToolsPanel.Position or SelectedToolsPanel.Order or SelectedToolsPanel.PriceAlerts)
                {
                    // Any switch made here first hides an open edit-price-alert sheet.
                    if (sheets.SelectedSheet == ChartSheetKind.EditPriceAlert)
                    {
                        sheets.Hide();
                    }

                    toolsPanel.Show(panel);
                }
            }

            scrollables.PropertyChanged += OnSelected;
            return () => scrollables.PropertyChanged -= OnSelected;
        }

        /// <summary>
        /// Constant screen id reported for analytics.
        /// </summary>
        public string AnalyticScreenId => "FullScreenChart";

        public IChartViewModel ChartViewModel { get; }

        public IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

        public IChartSheetViewModel ChartSheetViewModel { get; }

        public IValueViewModel<ConnectionStatusType> ConnectionStatusViewModel { get; }

        public IMobileCommand BackCommand { get; }

        public void Dispose()
        {
            // Runs every teardown step added in Create. The null check covers an instance built
            // directly through the constructor.
            _dispose?.Invoke();
        }
    }
}
