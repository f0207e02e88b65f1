/*
 * Builds the display strings for an ITradingCentralTarget and the commands of its action sheet,
 * once, at construction. The details command creates a new TradingCentralTargetDetailsViewModel on
 * each tap and hands it this sheet's own trade view model, so both screens work on the same trade
 * state. The settings command always opens the same settings instance it was given.
 */
using System.Globalization;
using Common.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    /// <summary>
    /// A Trading Central target in the chart's sheet: its source, symbol and price and time, and its trade; it opens the
    /// target's details (with the same trade) and the targets' settings.
    /// </summary>
    public sealed class TradingCentralTargetActionSheetContentViewModel : ViewModelBase, ITargetActionSheetContentViewModel
    {
        public TradingCentralTargetActionSheetContentViewModel(ITradingCentralTarget target, TargetSettingsViewModel settings, INavigationService navigationService,
                                                               ITargetTradeViewModel tradeViewModel)
        {
            TradeViewModel = tradeViewModel;
            // Symbol and target price joined by a space in the current culture. For example,
            // symbol "EURUSD" with price 1.085 gives "EURUSD 1.085" where the separator is a dot.
            SymbolNameAndTargetPrice = $"{target.SymbolName} {target.TargetPrice.ToString(CultureInfo.CurrentCulture)}";
            // The pattern gives 24-hour time, then day, month and four-digit year, separated by
            // dots.
            UserDateTimeString = target.CreatedAt.ToUserTime().ToString("HH:mm dd.MM.yyyy", CultureInfo.CurrentCulture);
            string title = $"{target.TradeSide} {target.SymbolName}";
            // The summary is the localized target line followed by a comma and the pivot price.
            string summary = string.Format(MobileStrings.Target_0, target.TargetPrice.ToString(CultureInfo.CurrentCulture))
                             + $", {target.PivotPrice.ToString(CultureInfo.CurrentCulture)}";
            // Details open with null for the image view model, so the details screen must cope
            // with having no image.
            ShowDetailsCommand = new MobileCommand(() => navigationService.Navigate(() => new TradingCentralTargetDetailsViewModel(
                title, SymbolNameAndTargetPrice, UserDateTimeString, summary, summary, MobileStrings.TradingCentral, null, TradeViewModel)));
            ShowSettingsCommand = new MobileCommand(() => navigationService.Navigate(settings));
        }

        public string TargetTermString => MobileStrings.TradingCentral;

        public string SymbolNameAndTargetPrice { get; }

        public string UserDateTimeString { get; }

        public ITargetTradeViewModel TradeViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public IMobileCommand ShowSettingsCommand { get; }
    }
}
