/*
 * Binds one position row of an Android recycler list to an IPositionViewModel through MvvmCross
 * fluent bindings. The constructor may apply a background resource to the row. Child views are
 * looked up by resource id each time a property is read. CreateBindings wires the symbol status,
 * name, size, side and profit, then two fields present only in some layouts, then the close-button
 * taps and the row click.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols.SymbolStatus;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions;

public class PositionsRecyclerViewHolder : BaseRecyclerViewHolder<IPositionViewModel>
{
    public PositionsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
    {
        // A background is set only when an id is passed; otherwise the layout's own background is
        // kept.
        if (backgroundColorId != null)
        {
            itemView.SetBackgroundResource((int)backgroundColorId);
        }
    }

    /// <summary>
    /// Each of these properties calls FindViewById on every read; nothing is cached.
    /// </summary>
    private ImageView SymbolStatusImageView => FindViewById<ImageView>(Resource.Id.symbolStatusImageView);

    private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolNameTextView);

    private TextView SizeTextView => FindViewById<TextView>(Resource.Id.sizeTextView);

    private ImageView SideImageView => FindViewById<ImageView>(Resource.Id.sideImageView);

    private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.profitTextView);

    private TextView LandscapeOrientationPriceTextView => FindViewById<TextView>(Resource.Id.landscapeOrientationPriceTextView);

    private TextView LandscapeOrientationEntryTimeTextView => FindViewById<TextView>(Resource.Id.landscapeOrientationEntryTimeTextView);

    private ImageView CloseButtonImageView => FindViewById<ImageView>(Resource.Id.closeButtonImageView);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPositionViewModel>, IPositionViewModel> bindingSet)
    {
        // The profit view is bound twice: its text comes from NetProfit, and its text color comes
        // from NetProfitSign.
        bindingSet.BindImageResourceFromId(SymbolStatusImageView, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance).BindText(SymbolNameTextView, vm => vm.SymbolName)
            .BindText(SizeTextView, vm => vm.FormattedSize.Value).BindImageResourceFromId(SideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance).BindText(
                ProfitTextView, vm => vm.NetProfit,
                DecimalToStringConverter.Instance).BindTextColorResourceId(ProfitTextView, vm => vm.NetProfitSign, ProfitSignToColorConverter.Instance);

        // The lookup can return null when the inflated layout lacks this view; the binding is then
        // skipped.
        if (LandscapeOrientationPriceTextView != null)
        {
            bindingSet.BindText(LandscapeOrientationPriceTextView, vm => vm.Price, DecimalToStringConverter.Instance);
        }

        if (LandscapeOrientationEntryTimeTextView != null)
        {
            bindingSet.BindText(LandscapeOrientationEntryTimeTextView, vm => vm.EntryTime.Value, ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
        }

        // The close button takes separate single- and double-tap commands, while the whole row
        // view is bound to ShowPositionDetailsCommand.
        bindingSet.BindSingleClickAndEnability(CloseButtonImageView, vm => vm.CloseSingleTapCommand).BindDoubleClick(CloseButtonImageView, vm => vm.CloseDoubleTapCommand)
            .BindClickAndEnability(view, vm => vm.ShowPositionDetailsCommand);
    }
}
