/*
 * Configures the quick trade button for selling: the constructor sets the trade side to Sell, and
 * its static colour is the sell accent resource.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.QuickSellButton")]
    public class QuickSellButton : QuickTradeButton
    {
        protected override int StaticColor { get; } = Resource.Color.accent_sell;

        public QuickSellButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            TradeSide = TradeSide.Sell;
        }
    }
}
