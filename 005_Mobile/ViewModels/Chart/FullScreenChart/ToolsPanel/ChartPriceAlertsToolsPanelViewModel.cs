/*
 * Keeps no alert of its own: Alert reads and writes the edit sheet's alert, so the panel and the
 * sheet always share one selection. The three commands read Alert when tapped and run only while
 * it is set. Duplicate and remove go to the price alert service and are tracked for analytics. The
 * panel listens to the sheet view model so that the edit button's selected state and colour follow
 * whichever sheet is open.
 */
using System.ComponentModel;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.EmailAlerts;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The tools of the price alert selected on the chart: duplicate adds the same alert again, edit opens (or closes) the
    /// sheet that moves it, remove deletes it.
    /// </summary>
    public sealed class ChartPriceAlertsToolsPanelViewModel : ViewModelBase, IChartPriceAlertsToolsPanelViewModel
    {
        private readonly ChartSheetViewModel _sheets;
        private readonly ChartEditPriceAlertSheetViewModel _editSheet;

        public ChartPriceAlertsToolsPanelViewModel(IChartColorsViewModel colorsViewModel, ChartSheetViewModel sheets, ChartEditPriceAlertSheetViewModel editSheet,
                                                   IPriceAlertService priceAlertService, IAnalyticService analyticService)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            _sheets = sheets;
            _editSheet = editSheet;
            // The current alert is copied into a local first, so every field sent to the service
            // and the analytic event comes from one alert. The add task is discarded, and the
            // event is tracked right after the call starts, without waiting for it.
            DuplicateCommand = new MobileCommand(() =>
            {
                IPriceAlert alert = Alert;
                _ = priceAlertService.AddPriceAlertAsync(alert.SymbolName, alert.QuoteType, alert.ConditionType, alert.Price, alert.AlertMessage,
                    alert.ShowAlert, PublicCancellationToken.None);
                analyticService.Track(new PriceAlertCreatedAnalyticEvent("Chart duplicate", alert.SymbolName));
            }, () => Alert != null);
            // Toggle means a second tap on edit closes the sheet the first tap opened; the
            // button's look follows the sheet, not the tap.
            EditCommand = new MobileCommand(() => _sheets.Toggle(ChartSheetKind.EditPriceAlert), () => Alert != null);
            RemoveCommand = new MobileCommand(() =>
            {
                // As with duplicate, the remove task is discarded and the event is tracked
                // straight away.
                _ = priceAlertService.RemovePriceAlertAsync(Alert, PublicCancellationToken.None);
                analyticService.Track(new PriceAlertRemovedAnalyticEvent("Chart"));
            }, () => Alert != null);
            _sheets.PropertyChanged += OnSheetsChanged;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>The alert selected on the chart, which the edit sheet moves.</summary>
        public IPriceAlert Alert
        {
            // Reads through to the edit sheet, so whatever sets the alert here also sets the one
            // the sheet moves, and the reverse.
            get => _editSheet.Alert;
            set => _editSheet.Alert = value;
        }

        public bool IsEditButtonSelected => _sheets.SelectedSheet == ChartSheetKind.EditPriceAlert;

        /// <summary>While the edit sheet is open, the edit button takes the sheet's colour.</summary>
        public Color EditButtonBackgroundColor => IsEditButtonSelected
            ? MainThreadChartColorsViewModel.Configuration.SheetPanelBackground
            : MainThreadChartColorsViewModel.Configuration.ToolsPanelBackground;

        public IMobileCommand EditCommand { get; }

        public IMobileCommand DuplicateCommand { get; }

        public IMobileCommand RemoveCommand { get; }

        private void OnSheetsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both derived edit-button properties depend only on SelectedSheet, so other sheet
            // changes are ignored.
            if (e.PropertyName == nameof(ChartSheetViewModel.SelectedSheet))
            {
                RaisePropertyChanged(nameof(IsEditButtonSelected));
                RaisePropertyChanged(nameof(EditButtonBackgroundColor));
            }
        }
    }
}
