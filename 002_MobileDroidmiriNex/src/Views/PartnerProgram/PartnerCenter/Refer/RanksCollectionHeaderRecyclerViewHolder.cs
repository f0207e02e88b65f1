/*
 * Fills the header row above the trader ranks list with two fixed localized column captions after
 * the base localization runs; it adds no bindings, so the captions are set once here and do not
 * follow the IReferTabViewModel data context.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class RanksCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IReferTabViewModel>
    {
        public RanksCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
        protected override void Localize(View view)
        {
            base.Localize(view);
            view.FindViewById<Android.Widget.TextView>(Resource.Id.referral_rank_rank).Text = MobileStrings.ReferralProgram_Rank;
            view.FindViewById<Android.Widget.TextView>(Resource.Id.referral_rank_commission).Text = MobileStrings.Commission;
        }
    }
}
