/*
 * Shows the email-statements screen: a description, a vertical list of checkbox-tree groups and a
 * progress bar. Once the layout exists, the list gets a view factory that wraps each item in a
 * CheckBoxTreeGroupView whose data context is that item cast to EmailStatementsGroupViewModel. The
 * bindings then feed the view model's Groups into that list.
 */
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class EmailStatementsView : BaseFullScreenFragment<IEmailStatementsViewModel>
    {
        protected override int LayoutId => Resource.Layout.email_statements;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            ItemsControl.SetViewFactory((vm, context) =>
                new CheckBoxTreeGroupView(context)
                    { DataContext = vm.CastTo<EmailStatementsGroupViewModel>() });
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IEmailStatementsViewModel>, IEmailStatementsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // IsLoading drives two opposite bindings: while it is true the scroll view is hidden
            // and the progress bar shown, and while it is false the reverse, so exactly one of
            // them is visible.
            bindingSet
                .BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Groups, MvxBindingMode.Default)
                .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }
        protected override void Localize(View view)
        {
            base.Localize(view);
            DescriptionText.Text = MobileStrings.ReceiveStatementsOfYourCopyTradingAccountsViaEmail;
        }

        /// <summary>
        /// Each of these properties looks its view up again on every access rather than caching it.
        /// </summary>
        private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.itemsControl);

        private AndroidX.Core.Widget.NestedScrollView ItemsScrollView =>
            FindViewById<AndroidX.Core.Widget.NestedScrollView>(Resource.Id.itemsScrollView);
        
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.emailStatementsDescriptionTextView);
    }
}
