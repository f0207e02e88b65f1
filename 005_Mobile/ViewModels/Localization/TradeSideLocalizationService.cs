/*
 * Maps Buy and Sell to their localized words and rejects any other value.
 */
using System;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// The localized word for a trade side ("Buy", "Sell").
    /// </summary>
    public static class TradeSideLocalizationService
    {
        public static string ToLocalizedString(TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return MobileStrings.Buy;
                case TradeSide.Sell:
                    return MobileStrings.Sell;
                default:
                    // Any other value, such as an integer cast to TradeSide, throws rather than
                    // returning an empty label.
                    throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }
    }
}
