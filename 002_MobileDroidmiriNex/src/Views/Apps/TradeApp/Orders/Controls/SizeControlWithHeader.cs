/*
 * Composite view showing a size input under a name header and a size-kind description line,
 * inflated from its own layout. CreateBindings gives the inner SizeControl the nested
 * SizeViewModel as its data context and binds the two text views, while Prebind assigns the data
 * context and name directly.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using CA = Android.Resource.Attribute;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    /// <summary>
    /// The Register name lets layout XML refer to this control as mirinex.SizeControlWithHeader;
    /// changing it breaks every layout that uses that tag.
    /// </summary>
    [Register("mirinex.SizeControlWithHeader")]
    public class SizeControlWithHeader : BindableConstraintView<SizeControlWithHeader, ISizeViewModelWithDescription>
    {
        public SizeControlWithHeader(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected override int LayoutId => Resource.Layout.size_control_with_header;

        /// <summary>
        /// Each accessor calls FindViewById on every read instead of caching, so it returns null
        /// until this control's layout has been inflated.
        /// </summary>
        private SizeControl SizeControl => FindViewById<SizeControl>(Resource.Id.sizeControl);
        private TextView SizeNameTextView => FindViewById<TextView>(Resource.Id.sizeName);
        private TextView SizeKindDescriptionTextView => FindViewById<TextView>(Resource.Id.sizeKindDescription);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeControlWithHeader, ISizeViewModelWithDescription> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The inner SizeControl's bindings resolve against SizeViewModel rather than against
            // this control's view model.
            bindingSet.BindDataContext(SizeControl, vm => vm.SizeViewModel).BindText(SizeNameTextView, vm => vm.SizeName).BindText(SizeKindDescriptionTextView, vm => vm.SizeKindDescription);
        }

        public override BindMode Prebind(ISizeViewModelWithDescription viewModel)
        {
            base.Prebind(viewModel);

            // SizeKindDescription is not assigned here and appears only through the binding made
            // in CreateBindings.
            SizeControl.DataContext = viewModel.SizeViewModel;
            SizeNameTextView.Text = viewModel.SizeName;
            
            return BindMode.Create;
        }
    }
}
