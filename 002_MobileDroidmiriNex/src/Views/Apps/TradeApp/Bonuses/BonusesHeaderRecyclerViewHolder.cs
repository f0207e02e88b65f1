/*
 * Shows the header row of the bonuses list, setting localized titles for the date, type and amount
 * columns. It has no data bindings. Localize runs the base version first and then writes the three
 * titles.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public BonusesHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
            context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            ColumnHeaderDate.Text = MobileStrings.Date;
            ColumnHeaderType.Text = MobileStrings.Type;
            ColumnHeaderAmount.Text = MobileStrings.Amount;
        }

        /// <summary>
        /// Each access looks the view up again by resource id, and the ids must match the header
        /// layout.
        /// </summary>
        private TextView ColumnHeaderDate => FindViewById<TextView>(Resource.Id.columnHeaderDate);
        private TextView ColumnHeaderType => FindViewById<TextView>(Resource.Id.columnHeaderType);
        private TextView ColumnHeaderAmount => FindViewById<TextView>(Resource.Id.columnHeaderAmount);
    }
}
