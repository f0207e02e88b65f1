/*
 * Recycler view holder for the header row of the partner transaction list; its only work is
 * filling the column captions with localized text.
 */
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerTransactionCollectionViewModel>
    {
        public PartnerTransactionCollectionHeaderRecyclerViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The ID column can be missing from the header layout, so it is null-checked; the
            // other four lookups expect their TextViews to be present.
            var idTextView = view.FindViewById<TextView>(2131233776);
            if (idTextView != null)
            {
                idTextView.Text = MobileStrings.ID;
            }
            view.FindViewById<TextView>(2131233775).Text = MobileStrings.Date;
            view.FindViewById<TextView>(2131233778).Text = MobileStrings.Type;
            view.FindViewById<TextView>(2131233774).Text = MobileStrings.Amount;
            view.FindViewById<TextView>(2131233777).Text = MobileStrings.Note;
        }
    }
}
