/*
 * A TradeButton fixed to the buy side, registered under a Java name so layouts can reference it by
 * that name.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.BuyButton")]
    public class BuyButton : TradeButton
    {
        public BuyButton(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            TradeSide = TradeSide.Buy;
        }
    }
}
