/*
 * Trade button fixed to the sell side: the constructor sets TradeSide to Sell right after the base
 * TradeButton constructor has run.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.SellButton")]
    public class SellButton : TradeButton
    {
        public SellButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            TradeSide = TradeSide.Sell;
        }
    }
}
