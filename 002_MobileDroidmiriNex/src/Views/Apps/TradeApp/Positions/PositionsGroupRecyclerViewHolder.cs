/*
 * Shows one aggregated position as a group row in the positions list, binding its symbol, size,
 * side, net profit and the optional price and entry-time columns to an aggregated position view
 * model. IsExpanded drives the expand icon, its opacity and the font family of every text column,
 * and tapping the whole row toggles it. The price and entry-time columns are bound only when the
 * inflated layout contains those views. The close icon sends single and double taps to two
 * separate commands.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Common.Domain.Trading.Positions;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class
        PositionsGroupRecyclerViewHolder : BaseRecyclerViewHolder<IAggregatedPositionViewModel>
    {
        public PositionsGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        {
        }

        /// <summary>
        /// Each view property searches the item view on every access and gives null when the
        /// current layout has no view with that id.
        /// </summary>
        ImageView ExpandImageView
        {
            get { return FindViewById<ImageView>(Resource.Id.expandImageView); }
        }

        TextView AggregatedSymbolNameTextView
        {
            get { return FindViewById<TextView>(Resource.Id.aggregatedSymbolNameTextView); }
        }

        TextView SizeTextView
        {
            get { return FindViewById<TextView>(Resource.Id.sizeTextView); }
        }

        ImageView SideImageView
        {
            get { return FindViewById<ImageView>(Resource.Id.sideImageView); }
        }

        TextView ProfitTextView
        {
            get { return FindViewById<TextView>(Resource.Id.profitTextView); }
        }

        TextView PriceTextView
        {
            get { return FindViewById<TextView>(Resource.Id.priceTextView); }
        }

        TextView EntryTimeTextView
        {
            get { return FindViewById<TextView>(Resource.Id.entryTimeTextView); }
        }
        
        ImageView CloseButtonImageView
        {
            get { return FindViewById<ImageView>(Resource.Id.closeButtonImageView); }
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedPositionViewModel>,
                IAggregatedPositionViewModel> bindingSet)
        {
            // The row view itself is the click target, so tapping anywhere on the row runs
            // ToggleIsExpandedCommand and the row follows that command's enabled state.
            bindingSet
                .BindClickAndEnability(view, vm => vm.ToggleIsExpandedCommand)
                .BindDrawableId(ExpandImageView, vm => vm.IsExpanded,
                    Converters.IsExpandedToImageIdConverter.Instance)
                .BindProperty(ExpandImageView, v => v.Alpha, vm => vm.IsExpanded,
                    Converters.IsExpandedToOpacityConverter.Instance)
                .BindText(AggregatedSymbolNameTextView, vm => vm.SymbolName)
                .BindIsSelectedFontFamily(AggregatedSymbolNameTextView, vm => vm.IsExpanded)
                .BindText(SizeTextView, vm => vm.FormattedSize.Value)
                .BindIsSelectedFontFamily(SizeTextView, vm => vm.IsExpanded)
                .BindImageResourceFromId(SideImageView, vm => vm.Side,
                    Converters.TradeSideToImageIdConverter.Instance)
                .BindText(ProfitTextView, vm => vm.NetProfit, Mobile.ViewModels.Converters.DecimalToStringConverter.Instance)
                .BindTextColorResourceId(ProfitTextView, vm => vm.NetProfitSign,
                    Converters.ProfitSignToColorConverter.Instance)
                .BindIsSelectedFontFamily(ProfitTextView, vm => vm.IsExpanded);

            // A layout without a price column gives null here, and then neither the price text nor
            // its font binding is created.
            if (PriceTextView != null)
            {
                bindingSet
                    .BindText(PriceTextView, vm => vm.Price,  Mobile.ViewModels.Converters.DecimalToStringConverter.Instance)
                    .BindIsSelectedFontFamily(PriceTextView, vm => vm.IsExpanded);
            }

            if (EntryTimeTextView != null)
            {
                bindingSet
                    .BindText(EntryTimeTextView, vm => vm.EntryTime,
                        Mobile.ViewModels.Converters.ValueToFormattedStringOrDashConverter.Instance,
                        "{0:HH:mm dd.MM.yyyy}")
                    .BindIsSelectedFontFamily(EntryTimeTextView, vm => vm.IsExpanded);
            }

            // Single and double taps on the close icon are bound to different commands, so one
            // gesture can lead to a different action than the other.
            bindingSet
                .BindSingleClickAndEnability(CloseButtonImageView, vm => vm.CloseSingleTapCommand)
                .BindDoubleClick(CloseButtonImageView, vm => vm.CloseDoubleTapCommand);
        }
    }
}
