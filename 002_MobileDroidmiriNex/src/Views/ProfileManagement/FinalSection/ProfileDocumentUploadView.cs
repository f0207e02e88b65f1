/*
 * Row holder for an upload document property, chosen by FinalSectionPropertyTemplateSelector for
 * type 1. It shows a title, optional info button, description and error text, and passes its
 * UploadFormViewModel on to the nested ProfileDocumentUploadFormView. When the view model has
 * errors the row gets a red border and the error text shows.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class ProfileDocumentUploadView : BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>
    {
        public ProfileDocumentUploadView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>, IKycProfileDocumentUploadViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // HasErrors picks the row background: true gives the brdr_rndd_red drawable, false
            // gives the transparent color. The nested form gets only UploadFormViewModel as its
            // context, not the whole row model. The info button uses TitleInfoCommand for both
            // click and visibility, so it is hidden whenever that command cannot execute.
            bindingSet
                .BindBackgroundResourceId(view, vm => vm.HasErrors,
                    BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Drawable.brdr_rndd_red, Android.Resource.Color.Transparent))
                .BindDataContext(DocumentUploadForm, model => model.UploadFormViewModel)
                .BindVisibility(ErrorTextView, vm => vm.HasErrors)
                .BindText(Title, vm => vm.Title)
                .BindClickAndEnability(TitleInfoImageButton, vm => vm.TitleInfoCommand)
                .BindVisibilityFromCommandExecutability(TitleInfoImageButton, vm => vm.TitleInfoCommand)
                .BindText(Description, vm => vm.Description);
        }

        /// <summary>
        /// The error text is fixed localized text; only its visibility follows HasErrors.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            var errorTextView = view.FindViewById<TextView>(Resource.Id.documentErrorTextView);
            errorTextView.Text = MobileStrings.ProfileDocumentUploadView_PleaseUploadAValidDocument;
        }

        /// <summary>
        /// These properties look up views on each read and need the row's item view to be in place.
        /// </summary>
        private ProfileDocumentUploadFormView DocumentUploadForm => FindViewById<ProfileDocumentUploadFormView>(Resource.Id.documentUploadForm);
        private TextView ErrorTextView => FindViewById<TextView>(Resource.Id.documentErrorTextView);
        private TextView Title => FindViewById<TextView>(Resource.Id.titleTextView);
        private AppCompatImageButton TitleInfoImageButton => FindViewById<AppCompatImageButton>(Resource.Id.titleInfoImageButton);
        private TextView Description => FindViewById<TextView>(Resource.Id.descriptionTextView);
    }
}
