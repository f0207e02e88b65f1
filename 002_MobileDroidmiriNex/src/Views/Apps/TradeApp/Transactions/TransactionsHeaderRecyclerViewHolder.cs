/*
 * Sets the Date, Type and Amount column captions of the transactions list header from localized
 * strings; the header has no view model bindings.
 */
using System;
using Android.Views;
using Common.Domain.Application;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    public class TransactionsHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public TransactionsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Views are looked up from the view passed in on each Localize call, not cached.
            view.FindViewById<Android.Widget.TextView>(2131231672).Text = MobileStrings.Date;
            view.FindViewById<Android.Widget.TextView>(2131231681).Text = MobileStrings.Type;
            view.FindViewById<Android.Widget.TextView>(2131231670).Text = MobileStrings.Amount;
        }
    }
}
