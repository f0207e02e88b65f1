/*
 * Maps the final section's property view models to recycler row types, layouts and view holders. A
 * view model is first turned into a small integer type, and the list then uses that integer to
 * pick the layout and a factory for the holder. For example, an upload view model gives 1, which
 * selects template_list_item_upload_document and ProfileDocumentUploadView. Any other type,
 * including null, throws instead of falling back to a default row.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class FinalSectionPropertyTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These integers are the keys shared by the three lookup methods below, so a new row kind
        /// needs a matching case in each of them.
        /// </summary>
        private const int UploadDocumentType = 1;
        private const int AgreementType = 2;

        /// <summary>
        /// The type checks run in order, so a view model that implements both interfaces is treated
        /// as an upload row.
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            if (viewModel is IKycProfileDocumentUploadViewModel)
            {
                return UploadDocumentType;
            }

            if (viewModel is IKycProfileAgreementPropertyViewModel)
            {
                return AgreementType;
            }

            // For null the null-conditional leaves the type name empty in the message, and
            // ArgumentOutOfRangeException is still thrown.
            throw new ArgumentOutOfRangeException(nameof(viewModel), $"Unknown view model type: {viewModel?.GetType().Name}");
        }

        public int GetItemLayoutId(int fromViewType)
        {
            switch (fromViewType)
            {
                case UploadDocumentType:
                    return Resource.Layout.template_list_item_upload_document;
                case AgreementType:
                    return Resource.Layout.template_list_item_profile_property_agreement;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fromViewType), $"Unexpected view type: {fromViewType}");
            }
        }

        /// <summary>
        /// Returns a factory instead of a holder, so the list can build a new holder for each row
        /// it inflates of this type.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case UploadDocumentType:
                    return (itemView, context) => new ProfileDocumentUploadView(itemView, context);
                case AgreementType:
                    return (itemView, context) => new ProfileAgreementPropertyViewHolder(itemView, context);
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unexpected view type: {viewType}");
            }
        }

        /// <summary>
        /// Neither row type is clickable as a whole; agreement and upload rows handle input through
        /// their own inner controls.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return false;
        }
    }
}
