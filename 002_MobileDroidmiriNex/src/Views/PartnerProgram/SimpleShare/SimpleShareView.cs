/*
 * Full-screen fragment for sharing a partner link. It binds the link text, the copy and share
 * commands and an optional terms hyperlink, and sets the button and label texts in Localize.
 * Controls are looked up on each access and used only after the base fragment has inflated the
 * layout.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;


namespace Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare
{
    public class SimpleShareView : BaseFullScreenFragment<SimpleShareViewModel>
    {
        protected override int LayoutId => 2131427809;

        private AppCompatEditText LinkTextInput => FindViewById<AppCompatEditText>(2131233255);
        private ImageTextButton CopyButton => FindViewById<ImageTextButton>(2131233254);
        private ImageTextButton ShareButton => FindViewById<ImageTextButton>(2131233257);
        private TextView LinkLabel => FindViewById<TextView>(2131233256);
        private TextView TermsLabel => FindViewById<TextView>(2131233258);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SimpleShareViewModel>, SimpleShareViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(LinkTextInput, vm => vm.Link);
            // Each button's click and enabled state both follow its command.
            bindingSet.BindClickAndEnability(CopyButton, vm => vm.CopyCommand);
            bindingSet.BindClickAndEnability(ShareButton, vm => vm.ShareCommand);
            // The terms label's visibility follows whether TermsHyperlinkViewModel is set, through
            // the converter; its command and title below are bound through that nested view model.
            bindingSet.BindVisibility(TermsLabel, vm => vm.TermsHyperlinkViewModel, NullToGoneNotNullToVisibleConverter.Instance);
            bindingSet.BindClickAndEnability(TermsLabel, vm => vm.TermsHyperlinkViewModel.Command);
            bindingSet.BindText(TermsLabel, vm => vm.TermsHyperlinkViewModel.Title);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            CopyButton.Text = MobileStrings.Copy;
            ShareButton.Text = MobileStrings.Share;
            LinkLabel.Text = MobileStrings.ShareLinkTocTraderAppWithYourFriends;
        }
    }
}
