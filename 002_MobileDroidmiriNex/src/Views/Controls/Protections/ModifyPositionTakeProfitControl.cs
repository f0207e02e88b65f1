/*
 * Concrete take profit editor for an existing position. Everything besides the title comes from
 * the shared modify-position protection control, and the Register attribute fixes the Java name
 * that layouts use to inflate it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader." + nameof(ModifyPositionTakeProfitControl))]
    public class ModifyPositionTakeProfitControl : ModifyPositionProtectionControlBase<ModifyPositionTakeProfitControl, IModifyPositionTakeProfitViewModel>
    {
        public ModifyPositionTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override string Title => MobileStrings.TakeProfit;
    }
}
