/*
 * Registers a stop-loss control under a Java class name so that layout XML can use it. Its
 * behaviour comes from SymbolStopLossControlBase, and it only changes the inflate priority to
 * Isolated.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.SymbolStopLossControl")]
    public class SymbolStopLossControl : SymbolStopLossControlBase<SymbolStopLossControl, ISymbolStopLossViewModel>
    {
        public SymbolStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        public override InflatePriority InflatePriority => InflatePriority.Isolated;
    }
}
