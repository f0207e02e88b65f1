/*
 * Binds one deal row of the trade history list to an IDealViewModel. The row shows a symbol-state
 * icon, a side icon, the symbol name, the formatted size and the net P/L, whose text and colour
 * both come from the same value. Opening and closing times are bound only when the layout has
 * those views. Tapping the whole row runs the deal-details command.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryRecyclerViewHolder : BaseRecyclerViewHolder<IDealViewModel>
    {
        public HistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDealViewModel>, IDealViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindImageResourceFromId(view.FindViewById<ImageView>(Resource.Id.SymbolImageView), vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance)
                .BindImageResourceFromId(view.FindViewById<ImageView>(Resource.Id.SideImageView), vm => vm.Side, TradeSideToImageIdConverter.Instance)
                .BindText(view.FindViewById<TextView>(Resource.Id.SymbolNameTextView), vm => vm.SymbolName);

            var sizeTextView = view.FindViewById<TextView>(Resource.Id.SizeTextView);
            var netPnLTextView = view.FindViewById<TextView>(Resource.Id.NetPnLTextView);

            // NetPL is bound twice: once through DecimalToStringConverter for the text, and once
            // through ValueSignToColorConverter, which picks a text colour resource from the
            // value's sign.
            bindingSet.BindText(sizeTextView, vm => vm.FormattedSize.Value)
                .BindText(netPnLTextView, vm => vm.NetPL, DecimalToStringConverter.Instance)
                .BindTextColorResourceId(netPnLTextView, vm => vm.NetPL, ValueSignToColorConverter.Instance);

            var openingTextView = view.FindViewById<TextView>(Resource.Id.OpeningTimeTextView);
            // A null lookup means the inflated layout has no opening time column, so this binding
            // is skipped. That lets one holder serve layouts with and without that column.
            if (openingTextView != null)
            {
                bindingSet.BindText(openingTextView, vm => vm.OpeningTime.Value, NullableDateTimeToStringConverter.Instance);
            }

            var closingTextView = view.FindViewById<TextView>(Resource.Id.ClosingTimeTextView);
            if (closingTextView != null)
            {
                // Handled the same way as the opening time: the closing time is bound only when
                // its view exists, and nullable times go through
                // NullableDateTimeToStringConverter.
                bindingSet.BindText(closingTextView, vm => vm.ClosingTime.Value, NullableDateTimeToStringConverter.Instance);
            }

            // The tap target is the root row view passed in, not a child view, so a tap anywhere
            // on the row goes to ShowDealDetailsCommand.
            bindingSet.BindClickAndEnability(view, vm => vm.ShowDealDetailsCommand);
        }
    }
}
