/*
 * List row for an agreement property: it finds the nested ProfileAgreementPropertyView in the row
 * and gives it the row's view model as its data context, so that nested view applies its own
 * bindings.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class ProfileAgreementPropertyViewHolder : BaseRecyclerViewHolder<IKycProfileAgreementPropertyViewModel>
    {
        public ProfileAgreementPropertyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileAgreementPropertyViewModel>, IKycProfileAgreementPropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var agreementView = view.FindViewById<ProfileAgreementPropertyView>(Resource.Id.agreementView);

            // Binding the whole model means the row holder itself binds no field; a change of row
            // item switches the nested view's context.
            bindingSet.BindDataContext(agreementView, model => model);

        }
    }
}
