/*
 * Shows the last profile section: a warning with accept and decline buttons, or, once the warning
 * is hidden, the upload area and a mixed list of upload and agreement rows. The base class
 * inflates the layout and then calls CreateBindings and Localize. The property list gets its row
 * mapping from FinalSectionPropertyTemplateSelector before its items are bound.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view by that name.
    /// </summary>
    [Android.Runtime.Register("mirinex.FinalSectionView")]
    public class FinalSectionView : ProfileSectionViewBase<FinalSectionView, IFinalSectionViewModel>
    {
        public FinalSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The base class reads these ids to inflate the section and find the shared properties
        /// list.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_profile_final_section;
        protected override int PropertiesListViewId => Resource.Id.propertiesListView;

        /// <summary>
        /// Each of these properties calls FindViewById on every read, so they work only after the
        /// layout has been inflated.
        /// </summary>
        Button DeclineWarningButton => FindViewById<Button>(Resource.Id.declineWarningButton);
        Button AcceptWarningButton => FindViewById<Button>(Resource.Id.acceptWarningButton);
        View WarningMessageLayout => FindViewById<View>(Resource.Id.warningMessageLayout);
        View UploadDocumentsLayout => FindViewById<View>(Resource.Id.uploadDocumentsLayout);
        TextView WarningMessageDeclarationContentTextView => FindViewById<TextView>(Resource.Id.warningMessageDeclarationContentTextView);
        TextView WarningMessageDeclarationTitleTextView => FindViewById<TextView>(Resource.Id.warningMessageDeclarationTitleTextView);
        TextView WarningMessageContentTextView => FindViewById<TextView>(Resource.Id.warningMessageContentTextView);
        TextView WarningMessageTitleTextView => FindViewById<TextView>(Resource.Id.warningMessageTitleTextView);
        TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionTextView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FinalSectionView, IFinalSectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The selector is set before the items source binding is added, so that upload and
            // agreement view models get their own row layouts.
            PropertiesListView.SetItemTemplateSelector(new FinalSectionPropertyTemplateSelector());

            // The warning layout and the upload area both read IsWarningMessageInvisible, with one
            // binding inverted, so they take opposite visibility: while the flag is false only the
            // warning shows; once it turns true only the upload area does. The accept and decline
            // buttons are enabled from their commands' executability as well as wired to click.
            bindingSet
                .BindInvertedVisibility(WarningMessageLayout, vm => vm.IsWarningMessageInvisible)
                .BindText(WarningMessageContentTextView, vm => vm.WarningMessageContentText)
                .BindText(WarningMessageDeclarationContentTextView, vm => vm.WarningMessageDeclarationText)
                .BindVisibility(UploadDocumentsLayout, vm => vm.IsWarningMessageInvisible)
                .BindClickAndEnability(AcceptWarningButton, vm => vm.AcceptWarningCommand)
                .BindClickAndEnability(DeclineWarningButton, vm => vm.DeclineWarningCommand)
                .BindItemsSource(PropertiesListView, vm => vm.Properties);
        }

        /// <summary>
        /// Static labels are set in code from localized strings rather than bound; the warning and
        /// declaration bodies come from the view model instead.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            WarningMessageTitleTextView.Text = MobileStrings.ProfileManagement_PleaseNoteColon;
            WarningMessageDeclarationTitleTextView.Text = MobileStrings.DeclarationColon;
            AcceptWarningButton.Text = MobileStrings.YesContinue;
            DeclineWarningButton.Text = MobileStrings.NoOpenDemoAccount;

            // The section description is fixed text and does not depend on the warning state.
            DescriptionTextView.Text = MobileStrings.ProfileManagement_LastStepProvideIdAndResidenceText;
        }
    }
}
