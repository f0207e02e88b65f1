/*
 * Configures the quick trade button for buying: the constructor sets the trade side to Buy, and
 * its static colour is the buy accent resource.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.QuickBuyButton")]
    public class QuickBuyButton : QuickTradeButton
    {
        protected override int StaticColor { get; } = Resource.Color.accent_buy;

        public QuickBuyButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            TradeSide = TradeSide.Buy;
        }
    }
}
