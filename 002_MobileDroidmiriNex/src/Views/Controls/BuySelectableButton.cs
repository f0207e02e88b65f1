/*
 * Marks a trade button created from layout XML as the buy side by setting TradeSide to Buy once
 * the base constructor has run.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.BuySelectableButton")]
    public class BuySelectableButton : SelectableTradeButton
    {
        public BuySelectableButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Buy;
        }
    }
}
