/*
 * Shows the sentiments card in the top slot only for TopCard. Paired with the bottom-slot
 * converter, which tests BottomCard, one value never makes both cards visible.
 */
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolInfoTopSentimentsCardViewVisibilityConverter : ValueConverter<SymbolSentimentVisibility, ViewStates>
    {
        public static readonly SymbolInfoTopSentimentsCardViewVisibilityConverter Instance = new SymbolInfoTopSentimentsCardViewVisibilityConverter();

        private SymbolInfoTopSentimentsCardViewVisibilityConverter()
        {
        }

        protected override ViewStates TypedConvert(SymbolSentimentVisibility value, object parameter)
        {
            // Any other value, BottomCard included, hides this card with Gone.
            var visibility = value == SymbolSentimentVisibility.TopCard
                ? ViewStates.Visible
                : ViewStates.Gone;
            return visibility;
        }
    }
}
