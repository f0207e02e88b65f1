/*
 * Binds one deal row of a strategy provider's history list. The row shows the side icon, symbol,
 * size and net P&L with a sign-based colour. It also shows opening and closing times when the row
 * layout contains those labels. The history tab creates one of these holders for each item view
 * through the creator it registers on the list.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderDealViewModel>
    {
        public StrategyProviderHistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        /// <summary>
        /// The child views are looked up through the properties below while this method runs, so
        /// they must already be present in the item view.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderDealViewModel>, IStrategyProviderDealViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Side is converted to a drawable resource id, and that id, rather than an image
            // object, is bound to the image view.
            bindingSet.BindImageResourceFromId(TradeSideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance);

            // NetPL feeds two bindings: its decimal text, and a text colour that the converter
            // picks from the value's sign.
            bindingSet
                .BindText(SymbolNameTextView, vm => vm.SymbolName)
                .BindText(SizeTextView, vm => vm.Size, DecimalToStringConverter.Instance)
                .BindText(NetPlTextView, vm => vm.NetPL, DecimalToStringConverter.Instance)
                .BindTextColorResourceId(NetPlTextView, vm => vm.NetPL, ValueSignToColorConverter.Instance);

            // The time labels are optional. When the row layout lacks one, FindViewById returns
            // null and no binding is created, so this holder works with layouts that have or omit
            // the time columns.
            if (OpeningTimeTextView != null)
                bindingSet.BindText(OpeningTimeTextView, vm => vm.OpeningTime.Value, NullableDateTimeToStringConverter.Instance);

            if (ClosingTimeTextView != null)
                bindingSet.BindText(ClosingTimeTextView, vm => vm.ClosingTime.Value, NullableDateTimeToStringConverter.Instance);
        }

        /// <summary>
        /// These properties are expression-bodied, so each access repeats the FindViewById lookup
        /// against the item view.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<TextView>(2131233443);
        private ImageView TradeSideImageView => FindViewById<ImageView>(2131233444);
        private TextView SizeTextView => FindViewById<TextView>(2131233442);
        private TextView NetPlTextView => FindViewById<TextView>(2131233440);
        private TextView OpeningTimeTextView => FindViewById<TextView>(2131233441);
        private TextView ClosingTimeTextView => FindViewById<TextView>(2131233439);
    }
}
