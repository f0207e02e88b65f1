/*
 * Binds one row of a document list to its view model: the document name is shown through a
 * localized format string, and three indicators (progress, error, done) are each tied to the
 * document state. A state converter decides visibility, and each indicator passes a different
 * state value as its converter parameter. ProfileDocumentUploadFormView creates this holder for
 * each entry of its Documents collection.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class DocumentRecyclerViewHolder : BaseRecyclerViewHolder<IKycProfileSingleDocumentViewModel>
    {
        public DocumentRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Calls the base first so its bindings stay in place, then adds the row-specific ones to
        /// the same binding set.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileSingleDocumentViewModel>, IKycProfileSingleDocumentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var nameTextView = view.FindViewById<TextView>(Resource.Id.DocumentNameTextView);
            var errorImageView = view.FindViewById<ImageView>(Resource.Id.DocumentErrorImageView);
            var okImageView = view.FindViewById<ImageView>(Resource.Id.DocumentOkImageView);
            var documentProgressBar = view.FindViewById<ProgressBar>(Resource.Id.DocumentProgressBar);

            // All three indicators read the same State property and differ only in the state value
            // passed as parameter, so which one shows depends on that comparison. The name binding
            // passes the localized format string as the converter parameter rather than showing
            // the raw name.
            bindingSet
                .BindText(nameTextView, vm => vm.Name, StringFormatConverter.Instance, MobileStrings.ProfileManagement_UploadDocumentName)
                .BindVisibility(documentProgressBar, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance, KycProfileDocumentState.Uploading)
                .BindVisibility(errorImageView, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance, KycProfileDocumentState.Error)
                .BindVisibility(okImageView, vm => vm.State, EqualToVisibleNotEqualToGoneConverter.Instance, KycProfileDocumentState.Completed);
        }
    }
}
