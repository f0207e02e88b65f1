/*
 * Shows one referral as a table row: the referral's login, own monthly volume and group monthly
 * volume are converted to text and bound to the account, base-30 and group-30 labels. The column
 * names match those of the header and footer holders.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionRecyclerViewHolder : BaseRecyclerViewHolder<IReferralViewModel>
    {
        public ReferralCollectionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IReferralViewModel>, IReferralViewModel> bindingSet)
        {
            var accountTextView = view.FindViewById<TextView>(Resource.Id.TableRowAccountLabel);
            var base30TextView = view.FindViewById<TextView>(Resource.Id.TableRowBase30Label);
            var group30TextView = view.FindViewById<TextView>(Resource.Id.TableRowGroup30Label);

            // Login uses IntToStringConverter, while the deal history account uses
            // LongToStringConverter. The volumes get no format parameter, so they use the
            // converter's default output.
            bindingSet.BindText(accountTextView, vm => vm.Login, IntToStringConverter.Instance)
                .BindText(base30TextView, vm => vm.MonthlyVolumeInUsd, DecimalToStringConverter.Instance)
                .BindText(group30TextView, vm => vm.GroupMonthlyVolumeInUsd, DecimalToStringConverter.Instance);
        }
    }  
}
