/*
 * Stop loss editor for a pending order that reuses the symbol stop loss base and also shows an
 * estimated distance. After the base layout is ready it calls ShowDistanceViews, and it binds the
 * distance text view on top of the base bindings.
 */
using Android.Content;
using MvvmCross.Binding.BindingContext;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader." + nameof(PendingOrderStopLossControl))]
    public class PendingOrderStopLossControl : SymbolStopLossControlBase<PendingOrderStopLossControl, IModifyOrderStopLossViewModel>
    {
        public PendingOrderStopLossControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            ShowDistanceViews();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PendingOrderStopLossControl, IModifyOrderStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // DecimalToStringConverter formats the estimated distance. The text view is looked up
            // only once, when the bindings are created.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.distanceTextView), vm => vm.EstimatedDistanceViewModel.Value, DecimalToStringConverter.Instance);
        }
    }
}
