/*
 * Presents the refer tab as a fragment with two sections driven by child view models: a referral
 * link section from ReferralShareLinkViewModel and a become-partner request section from
 * BecomePartnerViewModel. CreateBindings wires each section's text, commands and visibility to its
 * view model, and Localize sets the captions that never change. The view accessors at the bottom
 * look up controls by id each time they are read, so they only work once the layout named by
 * LayoutId has been inflated.
 */
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class ReferTabView : TabFragment<ReferTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.ReferTabView;
        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ReferTabViewModel>, ReferTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Every control of the link section shares the one IsVisible flag, so the link text,
            // copy and share buttons, label and web notice appear and disappear together.
            bindingSet.BindText(LinkTextView, vm => vm.ReferralShareLinkViewModel.Link)
                .BindVisibility(LinkTextView, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindClickAndEnability(CopyButton, vm => vm.ReferralShareLinkViewModel.CopyCommand)
                .BindVisibility(CopyButton, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindClickAndEnability(ShareButton, vm => vm.ReferralShareLinkViewModel.ShareCommand)
                .BindVisibility(ShareButton, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindVisibility(LinkLabel, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindVisibility(CheckWebOrDesktopVersionTextView, vm => vm.ReferralShareLinkViewModel.IsVisible)
                .BindClickAndEnability(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel.Command)
                .BindText(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel.Title)
                .BindVisibility(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel, NullToGoneNotNullToVisibleConverter.Instance);

            // The request section also toggles as one unit on BecomePartnerViewModel.IsVisible,
            // and the description label's color resource is picked from IsIBRequestSent through
            // BoolToErrorColorConverter.
            bindingSet.BindVisibility(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.IsVisible)
                .BindVisibility(RequestButton, vm => vm.BecomePartnerViewModel.IsVisible)
                .BindClickAndEnability(RequestButton, vm => vm.BecomePartnerViewModel.RequestCommand)
                .BindText(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.Description)
                .BindTextColorResourceId(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.IsIBRequestSent, BoolToErrorColorConverter.Instance);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);
            CopyButton.Text = MobileStrings.Copy;
            ShareButton.Text = MobileStrings.Share;
            LinkLabel.Text = MobileStrings.SimpleShare_ReferralLinkDescription;
            ShareTextView.Text = MobileStrings.ReferTab_Header;
            RequestButton.Text = MobileStrings.Request;
            CheckWebOrDesktopVersionTextView.Text = MobileStrings.ShareLinkViewModel_ForMoreInformationCheckWebVersion;
        }
        /// <summary>
        /// Each accessor calls FindViewById on every read instead of caching, so repeated use
        /// inside CreateBindings and Localize repeats the lookup.
        /// </summary>
        private TextView RequestDescriptionLabel => FindViewById<TextView>(Resource.Id.RequestButtonLabel);
        private ImageTextButton RequestButton => FindViewById<ImageTextButton>(Resource.Id.RequestButton);
        private TextView LinkTextView => FindViewById<TextView>(Resource.Id.ReferLinkTextView);
        private ImageTextButton CopyButton => FindViewById<ImageTextButton>(Resource.Id.copy);
        private ImageTextButton ShareButton => FindViewById<ImageTextButton>(Resource.Id.share);
        private TextView LinkLabel => FindViewById<TextView>(Resource.Id.ReferLinkLabel);
        private TextView TermsTextView => FindViewById<TextView>(Resource.Id.termsTextView);
        private TextView CheckWebOrDesktopVersionTextView => FindViewById<TextView>(Resource.Id.checkWebOrDesktopVersionTextView);
        private TextView ShareTextView => FindViewById<TextView>(Resource.Id.textTextView);
    }
}
