/*
 * Builds the details card once from a symbol. The description is copied, and a fixed list of label
 * and value rows is assembled in the constructor and never changes afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    /// <summary>
    /// The symbol's description and its facts: assets, digits, schedule zone.
    /// </summary>
    public sealed class SymbolOverviewDetailsCardViewModel : ViewModelBase, ISymbolOverviewDetailsCardViewModel
    {
        public SymbolOverviewDetailsCardViewModel(ISymbol symbol)
        {
            SymbolDescription = symbol.Description;
            // The Symbol and Digits rows always come first. The asset and time zone rows are
            // appended only when present, so a symbol without assets or a time zone yields just
            // these two rows.
            var rows = new List<ISymbolPropertyViewModel>
            {
                new SymbolPropertyViewModel("Symbol", symbol.Name),
                new SymbolPropertyViewModel("Digits", symbol.Digits.ToString(CultureInfo.CurrentCulture))
            };
            if (symbol.BaseAsset != null)
            {
                rows.Add(new SymbolPropertyViewModel("Base asset", symbol.BaseAsset.Name));
            }

            if (symbol.QuoteAsset != null)
            {
                rows.Add(new SymbolPropertyViewModel("Quote asset", symbol.QuoteAsset.Name));
            }

            if (symbol.ScheduleTimeZone != null)
            {
                rows.Add(new SymbolPropertyViewModel("Schedule time zone", symbol.ScheduleTimeZone.DisplayName));
            }

            PropertiesBlock = rows;
        }

        public string SymbolDescription { get; }

        public IReadOnlyList<ISymbolPropertyViewModel> PropertiesBlock { get; }

        /// <summary>
        /// This card never offers an inverted rate: the flag is always false and the rate is always
        /// null.
        /// </summary>
        public bool IsInvertedRateVisible => false;

        public IInvertedRateViewModel InvertedRate => null;
    }
}
