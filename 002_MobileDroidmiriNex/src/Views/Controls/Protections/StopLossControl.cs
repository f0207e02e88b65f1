/*
 * Plain stop loss editor registered under a fixed Java name for layout inflation. Its layout,
 * bindings and text all come from StopLossControlBase.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader." + nameof(StopLossControl))]
    public class StopLossControl : StopLossControlBase<StopLossControl, IStopLossViewModel>
    {
        public StopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
