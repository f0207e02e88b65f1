/*
 * Shows the sentiments card in the bottom slot only when the sentiment visibility is BottomCard.
 * The top-slot converter tests TopCard, so one value shows at most one of the two cards.
 */
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolInfoBottomSentimentsCardViewVisibilityConverter : ValueConverter<SymbolSentimentVisibility, ViewStates>
    {
        public static readonly SymbolInfoBottomSentimentsCardViewVisibilityConverter Instance = new SymbolInfoBottomSentimentsCardViewVisibilityConverter();

        private SymbolInfoBottomSentimentsCardViewVisibilityConverter()
        {
        }

        protected override ViewStates TypedConvert(SymbolSentimentVisibility value, object parameter)
        {
            // Every other value, TopCard included, gives Gone.
            var visibility = value == SymbolSentimentVisibility.BottomCard
                ? ViewStates.Visible
                : ViewStates.Gone;
            return visibility;
        }
    }
}
