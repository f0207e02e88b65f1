/*
 * Wraps a SizeControlWithHeader with volume and expected-margin text lines. The nested control
 * receives SizeViewModelWithDescription as its data context. Each text line binds its text to a
 * Value member and its visibility to its own flag, so either line can be hidden independently.
 * Prebind assigns the nested data context before returning BindMode.Create.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using CA = Android.Resource.Attribute;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [Register("mirinex.SizeWithExpectedMarginControl")]
    public class SizeWithExpectedMarginControl : BindableView<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel>
    {
        public SizeWithExpectedMarginControl(Context context, IAttributeSet attrs) : base(context, attrs) { }

        private TextView VolumeTextView => FindViewById<TextView>(Resource.Id.volumeTextView);
        private TextView ExpectedMarginTextView => FindViewById<TextView>(Resource.Id.expectedMarginTextView);
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.sizeControlWithHeader);
        
        protected override int LayoutId => Resource.Layout.size_with_expected_margin_control;
        
        /// <summary>
        /// Replaces the base view's default inflate priority with InflatePriority.Lower.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.Lower;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindDataContext(SizeControlWithHeader, vm=>vm.SizeViewModelWithDescription);
            // The binding path goes through the Value member of the description object, not
            // through the object itself.
            bindingSet.BindText(ExpectedMarginTextView, vm=>vm.TradeSideAwareExpectedMarginDescription.Value);
            bindingSet.BindVisibility(ExpectedMarginTextView, vm=>vm.IsExpectedMarginVisible);
            bindingSet.BindText(VolumeTextView, vm=>vm.Volume.Value);
            bindingSet.BindVisibility(VolumeTextView, vm=>vm.IsVolumeVisible);
        }

        public override BindMode Prebind(ISizeWithExpectedMarginViewModel viewModel)
        {
            base.Prebind(viewModel);
            // Only the nested data context is assigned here, whereas SizeControlWithHeader's own
            // Prebind also sets its name text. Volume and margin text and visibility come solely
            // from the bindings.
            SizeControlWithHeader.DataContext = viewModel.SizeViewModelWithDescription;
            return BindMode.Create;
        }
    }
}
