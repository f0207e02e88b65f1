/*
 * Renders the transactions list footer, bound to the whole transactions tab view model: the
 * deposit and withdrawal values come from bindings, while their title labels are set in Localize.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    public class TransactionsFooterRecyclerViewHolder : BaseRecyclerViewHolder<ITransactionsTabViewModel>
    {
        public TransactionsFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView DepositTitleTextView => FindViewById<TextView>(Resource.Id.DepositTitle);
        private TextView DepositTextView => FindViewById<TextView>(Resource.Id.Deposit);
        private TextView WithdrawalTextView => FindViewById<TextView>(Resource.Id.Withdrawal);
        private TextView WithdrawalTitleTextView => FindViewById<TextView>(Resource.Id.WithdrawalTitle);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITransactionsTabViewModel>, ITransactionsTabViewModel> bindingSet)
        {
            // Keeps any bindings the base class adds before adding this footer's own.
            base.CreateBindings(view, bindingSet);

            // DepositText and WithdrawalText are shown as given strings; no converter is applied
            // here.
            bindingSet.BindText(DepositTextView, vm => vm.DepositText);
            bindingSet.BindText(WithdrawalTextView, vm => vm.WithdrawalText);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The titles are fixed text, so they are localized rather than bound.
            DepositTitleTextView.Text = MobileStrings.DepositAsNoun;
            WithdrawalTitleTextView.Text = MobileStrings.WithdrawalAsNoun;
        }
    }
}
