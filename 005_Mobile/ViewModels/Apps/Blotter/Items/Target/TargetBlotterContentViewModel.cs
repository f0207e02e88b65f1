/*
 * Builds the content of a Trading Central target row. The constructor sets the title from the
 * trade side and symbol and shows a summary with the raw prices at once. It then starts an
 * unawaited task that asks the formatter for symbol-formatted prices and replaces the summary when
 * both arrive; SetProperty lets bound views pick up that change. The details command opens
 * BlotterTargetDetailsViewModel with the current title and summary, the shared image and the
 * trade.
 */
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Trading.Signals.Common;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// A Trading Central target in words: side, symbol, target and pivot prices (with the symbol's digits once the
    /// formatter has them); its details open the target details screen.
    /// </summary>
    public sealed class TargetBlotterContentViewModel : ViewModelBase, ITargetBlotterContentViewModel
    {
        /// <summary>
        /// Created here and handed to the details screen, so both screens use the same image view
        /// model.
        /// </summary>
        private readonly TargetBlotterImageViewModel _image = new TargetBlotterImageViewModel();

        /// <summary>
        /// Backing field for StorySummary: first the raw-price text, then the formatted one.
        /// </summary>
        private string _storySummary;

        public TargetBlotterContentViewModel(ITargetBlotterItem item, INavigationService navigationService, IMobileCommand showSettingsCommand,
            IBlotterSymbolValueFormatterService formatter, ITargetTradeViewModel tradeViewModel)
        {
            TradeViewModel = tradeViewModel;
            ITradingCentralTarget target = item.TradingCentralTarget;
            StoryTitle = $"{target.TradeSide} {target.SymbolName}";
            // First summary, built from the raw decimal prices in the current culture, so the row
            // has text before the formatter answers.
            _storySummary = Summary(target.TargetPrice.ToString(CultureInfo.CurrentCulture), target.PivotPrice.ToString(CultureInfo.CurrentCulture));
            // The task is discarded and never awaited, so the constructor returns at once and a
            // failure inside it does not reach the caller.
            _ = FormatPricesAsync(target, formatter);
            // The creation time is converted by ToUserTime and written as two-digit day, two-digit
            // month and four-digit year, joined by dots.
            Term = target.CreatedAt.ToUserTime().ToString("dd.MM.yyyy", CultureInfo.CurrentCulture);
            ShowSettingsCommand = showSettingsCommand;
            // The lambda reads StorySummary only when the command runs, so details opened after
            // formatting receive the formatted summary.
            ShowDetailsCommand = new MobileCommand(() => navigationService.Navigate(() => new BlotterTargetDetailsViewModel(
                item, StoryTitle, StorySummary, _image, TradeViewModel)));
        }

        public string StoryTitle { get; }

        public string StorySummary
        {
            get => _storySummary;
            private set => SetProperty(ref _storySummary, value);
        }

        public string Term { get; }

        public IBlotterImageViewModel ImageViewModel => _image;

        /// <summary>The target's trade, as the chart's target sheet offers it; null where the account has no such symbol.</summary>
        public ITargetTradeViewModel TradeViewModel { get; }

        /// <summary>
        /// Plain settable flag required by IVisibleAreaAware; nothing in this class reads it.
        /// </summary>
        public bool IsInVisibleArea { get; set; }

        public IMobileCommand ShowDetailsCommand { get; }

        public IMobileCommand ShowSettingsCommand { get; }

        private static string Summary(string targetPrice, string pivotPrice)
        {
            // Target_0 is a localized format string with one slot for the target price; the pivot
            // price is appended after a comma. For example, pivot 1.23 yields the filled text
            // followed by ", 1.23".
            return string.Format(MobileStrings.Target_0, targetPrice) + $", {pivotPrice}";
        }

        private async Task FormatPricesAsync(ITradingCentralTarget target, IBlotterSymbolValueFormatterService formatter)
        {
            // Prices are formatted one after the other with PublicCancellationToken.None, and the
            // summary changes only after both are in.
            string targetPrice = await formatter.Format(target.SymbolName, target.TargetPrice, PublicCancellationToken.None);
            StorySummary = Summary(targetPrice, await formatter.Format(target.SymbolName, target.PivotPrice, PublicCancellationToken.None));
        }
    }
}
