/*
 * Supplies the column headings of the referrals table. It declares no bindings. Localize only
 * writes localized strings into the account, own 30-day volume and second-level 30-day volume
 * labels, whose names match the row and footer columns.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IReferralCollectionViewModel>
    {
        public ReferralCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            var accountTextView = view.FindViewById<TextView>(Resource.Id.TableHeaderAccountLabel);
            var base30TextView = view.FindViewById<TextView>(Resource.Id.TableHeaderBase30Label);
            var group30TextView = view.FindViewById<TextView>(Resource.Id.TableHeaderGroup30Label);

            // The headings are set from MobileStrings during localization and are not bound, so
            // they do not change with the data context.
            accountTextView.Text = MobileStrings.Account;
            base30TextView.Text = MobileStrings.OwnVolumeLast30Days;
            group30TextView.Text = MobileStrings.SecondLevelVolumeLast30Days;
        }
    }  
}
