/*
 * Upload form inside an upload row: two buttons to take or pick a picture, and a list of documents
 * already added. Each list entry is shown by a DocumentRecyclerViewHolder.
 */
using Android.Content;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    /// <summary>
    /// Registered under a Java name so the upload row layout can embed this view by that name.
    /// </summary>
    [Android.Runtime.Register("mirinex.ProfileDocumentUploadFormView")]
    public class ProfileDocumentUploadFormView : BindableView<ProfileDocumentUploadFormView, IKycProfileDocumentUploadFormViewModel>
    {
        public ProfileDocumentUploadFormView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_profile_document_upload_form;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProfileDocumentUploadFormView, IKycProfileDocumentUploadFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var takePictureButton = FindViewById<ImageTextButton>(Resource.Id.takePictureButton);
            var pickPictureButton = FindViewById<ImageTextButton>(Resource.Id.pickPictureButton);
            var documentsListView = FindViewById<DecoratedRecyclerView>(Resource.Id.documentsListView);

            // The list has no template selector, so every entry is built with this one holder
            // type.
            documentsListView.SetViewHolderCreator((itemView, context) => {
                return new DocumentRecyclerViewHolder(itemView, context);
            });

            // Both buttons are enabled according to their commands' executability as well as wired
            // to click.
            bindingSet
                .BindClickAndEnability(takePictureButton, model => model.TakeDocumentCommand)
                .BindClickAndEnability(pickPictureButton, model => model.PickDocumentCommand)
                .BindItemsSource(documentsListView, vm => vm.Documents);
        }

        /// <summary>
        /// The buttons are looked up again here because the references found in CreateBindings were
        /// locals of that method.
        /// </summary>
        protected override void Localize()
        {
            FindViewById<ImageTextButton>(Resource.Id.takePictureButton).Text = MobileStrings.TakePhoto;
            FindViewById<ImageTextButton>(Resource.Id.pickPictureButton).Text = MobileStrings.Gallery;

            base.Localize();
        }
    }
}
