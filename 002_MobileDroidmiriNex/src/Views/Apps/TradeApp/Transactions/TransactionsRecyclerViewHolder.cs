/*
 * Binds one transaction row to its TransactionViewModel: a formatted date, the type shown through
 * a converter, the amount text, and an optional external note that is hidden when empty.
 */
using System;
using Android.Views;
using Android.Widget;
using Common.Domain.Trade;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    public class TransactionsRecyclerViewHolder : BaseRecyclerViewHolder<TransactionViewModel>
    {
        public TransactionsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TransactionViewModel>, TransactionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // StringFormatConverter applies the .NET format string to Date.Value, time first then
            // day, so 09:05 on the 3rd of month 7 shows as "09:05 03.07." followed by the
            // four-digit year.
            bindingSet.BindText(DateTextView, vm => vm.Date.Value, converter: StringFormatConverter.Instance, converterParameter: "{0:HH:mm dd.MM.yyyy}");
            // TransactionTypeToStringConverter turns the Type value into the displayed label.
            bindingSet.BindText(
                TypeTextView, vm => vm.Type,
                converter: TransactionTypeToStringConverter.Instance);
            
            // ExternalNote drives both visibility and text: null or empty collapses the note view,
            // anything else shows it with that text.
            bindingSet.BindVisibility(ExternalNoteTextView, vm => vm.ExternalNote, converter: NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(ExternalNoteTextView, vm => vm.ExternalNote);
            
            // AmountText is shown as given, with no converter.
            bindingSet.BindText(AmountTextView, vm => vm.AmountText);
        }

        private TextView DateTextView => FindViewById<TextView>(Resource.Id.Date);
        private TextView TypeTextView => FindViewById<TextView>(Resource.Id.Type);
        private TextView AmountTextView => FindViewById<TextView>(Resource.Id.Amount);
        private TextView ExternalNoteTextView => FindViewById<TextView>(Resource.Id.ExternalNote);
    }
}
