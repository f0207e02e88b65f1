/*
 * Concrete take-profit control with a registered Java name so that layouts can use it. All
 * behaviour comes from TakeProfitControlBase.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.TakeProfitControl")]
    public class TakeProfitControl : TakeProfitControlBase<TakeProfitControl, IProtectionViewModel>
    {
        public TakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
