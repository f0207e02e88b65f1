/*
 * A dialog that touches outside it cannot dismiss. It inflates its own layout and, on top of the
 * base bindings, binds the view model's Title and Content to two centered text views.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class BrokerIsSuspendedDialogFragment : BaseDialogFragment<BrokerIsSuspendedDialogViewModel>
    {
        protected override bool IsTouchOutsideCancelable => false;
        protected override int LayoutId => Resource.Layout.view_broker_is_suspended_dialog;

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseDialogFragment<BrokerIsSuspendedDialogViewModel>,
                BrokerIsSuspendedDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindText(TitleTextView, vm => vm.Title).BindText(ContentTextView, vm => vm.Content);
        }

        /// <summary>
        /// Both views are looked up again with FindViewById on every access and are not cached.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.a_centeredTitle);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.a_centeredContent);
    }
}
