/*
 * Builds the footer row of the referrals table: a localized Total label, then the summed own and
 * second-level 30-day volumes read from the whole ReferralCollectionViewModel. Bindings and
 * localization are separate overrides, so the Total text is written once from MobileStrings while
 * the two sums stay bound to the view model.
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
    public class ReferralCollectionFooterRecyclerViewHolder : BaseRecyclerViewHolder<ReferralCollectionViewModel>
    {
        public ReferralCollectionFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ReferralCollectionViewModel>, ReferralCollectionViewModel> bindingSet)
        {
            var base30TextView = view.FindViewById<TextView>(Resource.Id.TableFooterBase30Label);
            var group30TextView = view.FindViewById<TextView>(Resource.Id.TableFooterGroup30Label);

            // No format parameter is passed, so these totals use the converter's default
            // formatting, the same as the per-referral volume cells.
            bindingSet.BindText(base30TextView, vm => vm.TotalMonthlyVolumeInUsd, DecimalToStringConverter.Instance)
                .BindText(group30TextView, vm => vm.TotalGroupMonthlyVolumeInUsd, DecimalToStringConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            var totalTextView = view.FindViewById<TextView>(Resource.Id.TableFooterTotalLabel);
            totalTextView.Text = MobileStrings.Total;
        }
    }  
}
