/*
 * Fits a Trading Central target from the feed into the shared target details screen. The
 * constructor derives a heading of symbol and price and the local creation time from the target,
 * then hands them to the base class with the card's story, picture and trade.
 */
using System.Globalization;
using Common.Domain.Blotter.Events;
using Common.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Common;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// The details of a Trading Central target opened from its card in the feed: the card's story, the target's
    /// symbol and price, its time, and the card's picture and trade.
    /// </summary>
    public sealed class BlotterTargetDetailsViewModel : TradingCentralTargetDetailsViewModel
    {
        /// <summary>
        /// The story summary fills two text arguments of the base constructor alike; the time uses
        /// the same "HH:mm dd.MM.yyyy" local format as the feed rows.
        /// </summary>
        public BlotterTargetDetailsViewModel(ITargetBlotterItem item,
                                             string storyTitle,
                                             string storySummary,
                                             ITargetImageViewModel imageViewModel,
                                             ITargetTradeViewModel tradeViewModel)
            : base(storyTitle,
                   SymbolNameAndTargetPrice(item.TradingCentralTarget),
                   item.TradingCentralTarget.CreatedAt.ToUserTime().ToString("HH:mm dd.MM.yyyy", CultureInfo.CurrentCulture),
                   storySummary,
                   storySummary,
                   MobileStrings.TradingCentral,
                   imageViewModel,
                   tradeViewModel)
        {
        }

        /// <summary>
        /// Analytics report this screen under its own id rather than the base class's.
        /// </summary>
        public override string AnalyticScreenId => "BlotterTargetDetails";

        private static string SymbolNameAndTargetPrice(ITradingCentralTarget target)
        {
            // For symbol EURUSD and price 1.085 this gives "EURUSD 1.085"; some cultures write a
            // comma as the decimal mark.
            return $"{target.SymbolName} {target.TargetPrice.ToString(CultureInfo.CurrentCulture)}";
        }
    }
}
