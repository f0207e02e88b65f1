namespace Mobile.Droid.miriNex.Views.Controls
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Common.Domain.Traders;

    /// <summary>
    /// Registered under this Java name so layout XML can reference the control as
    /// mirinex.SellSelectableButton.
    /// </summary>
    [Register("mirinex.SellSelectableButton")]
    public class SellSelectableButton : SelectableTradeButton
    {
        public SellSelectableButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Setting TradeSide in the constructor runs OnTradeSideChanged, which fills the
            // localized side text right away.
            TradeSide = TradeSide.Sell;
        }
    }
}
