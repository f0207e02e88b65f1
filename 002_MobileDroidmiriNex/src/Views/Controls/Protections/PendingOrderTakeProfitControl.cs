/*
 * Take profit editor for a pending order, built on the symbol take profit base. After the base
 * layout is ready it calls ShowDistanceViews, and it adds a binding for the estimated distance
 * text.
 */
using Android.Content;
using Android.Runtime;
using MvvmCross.Binding.BindingContext;
using Android.Util;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader." + nameof(PendingOrderTakeProfitControl))]
    public class PendingOrderTakeProfitControl : SymbolTakeProfitControlBase<PendingOrderTakeProfitControl, IModifyOrderTakeProfitViewModel>
    {
        public PendingOrderTakeProfitControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            ShowDistanceViews();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PendingOrderTakeProfitControl, IModifyOrderTakeProfitViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var distanceViewTextView = FindViewById<TextView>(Resource.Id.distanceTextView);
            // Unlike the stop loss variant, this formats with string interpolation, which uses the
            // current culture. A decimal 1.5 shows as "1,5" under a comma-decimal culture, and a
            // null value shows as an empty string.
            bindingSet.BindText(distanceViewTextView, vm => vm.EstimatedDistanceViewModel.Value, value => $"{value}");
        }
    }
}
