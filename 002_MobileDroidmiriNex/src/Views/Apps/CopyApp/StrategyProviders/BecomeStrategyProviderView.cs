/*
 * Shows a full-screen page with a link and Copy and Share buttons for the become-strategy-provider
 * flow, bound to an IBecomeStrategyProviderPageViewModel. CreateBindings puts the view model's
 * Link into a text field and ties each button's tap and enabled state to its command. Localize
 * fills the button captions and the two description texts from the localized string table.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders
{
    public class BecomeStrategyProviderView : BaseFullScreenFragment<IBecomeStrategyProviderPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_become_strategy_provider;

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.summaryTextView);
        private TextView LinkDescriptionTextView => FindViewById<TextView>(Resource.Id.linkDescriptionTextView);
        /// <summary>
        /// Looked up as a plain TextView, although the id names an edit text; the binding only sets
        /// its Text from Link.
        /// </summary>
        private TextView LinkTextInputEditText => FindViewById<TextView>(Resource.Id.linkTextInputEditText);
        private ImageTextButton CopyButton => FindViewById<ImageTextButton>(Resource.Id.copyButton);
        private ImageTextButton ShareButton => FindViewById<ImageTextButton>(Resource.Id.shareButton);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IBecomeStrategyProviderPageViewModel>, IBecomeStrategyProviderPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each button takes both its click handler and its enabled state from its command, so
            // a command that cannot execute disables its button.
            bindingSet
             .BindText(LinkTextInputEditText, vm => vm.Link)
             .BindClickAndEnability(CopyButton, vm => vm.CopyCommand)
             .BindClickAndEnability(ShareButton, vm => vm.ShareCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // All four labels are set in code after base localization, so any text set in the
            // layout is replaced.
            CopyButton.Text = MobileStrings.Copy;
            ShareButton.Text = MobileStrings.Share;
            SummaryTextView.Text = MobileStrings.BecomeStrategyProviderToEarnMoreByBroadcastingYourTradingStrategies;
            LinkDescriptionTextView.Text = MobileStrings.UseButtonsBelowToGetTheLink;
        }
    }
}
