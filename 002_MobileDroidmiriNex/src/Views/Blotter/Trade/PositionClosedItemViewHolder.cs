/*
 * Shows one closed-position entry in a recycler list of blotter trade items. The detail layout is
 * named by ViewStubResourceId, and its views are found through the private lookup properties at
 * the end. Localize fills the static field labels. CreateBindings attaches the live values from an
 * IPositionClosedItemViewModel, and OnUpdatePreview writes only the title and time once. Each
 * lookup property calls FindViewById again on every access, so the binding and localization
 * methods search the view tree each time they touch a view.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade;

public class PositionClosedItemViewHolder : RecyclerViewHolderWithViewStub<IPositionClosedItemViewModel>
{
    /// <summary>
    /// Layout used for the item's detail section. The header, detail and footer ids found by the
    /// lookup properties below must exist in the inflated views, or FindViewById returns nothing
    /// for them.
    /// </summary>
    protected override int ViewStubResourceId { get; } = Resource.Layout.blotter_position_closed_direction_symbol_quantity_stoploss_takeprofit_positionid_netprofit;

    public PositionClosedItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
    {
    }

    /// <summary>
    /// Copies the current title and time straight onto the views without binding, so later changes
    /// to these properties do not reach the views through this method. CreateBindings binds the
    /// same two properties for live updates.
    /// </summary>
    protected override void OnUpdatePreview(IPositionClosedItemViewModel viewModel)
    {
        TitleTextView.Text = viewModel.Title;
        TimeTextView.Text = viewModel.TimeViewModel.Value;
    }

    /// <summary>
    /// Calls the base first and then sets the fixed caption for each detail row. The value views
    /// next to these captions are filled by CreateBindings instead.
    /// </summary>
    protected override void Localize()
    {
        base.Localize();

        DirectionTextView.Text = LocalizedStrings.MobileStrings.Direction;
        SymbolTextView.Text = LocalizedStrings.MobileStrings.Symbol;
        QuantityTextView.Text = LocalizedStrings.MobileStrings.Quantity;
        TakeProfitTextView.Text = LocalizedStrings.MobileStrings.TakeProfit;
        StopLossTextView.Text = LocalizedStrings.MobileStrings.StopLoss;
        PositionIdTextView.Text = LocalizedStrings.MobileStrings.PositionID;
        NetProfitTextView.Text = LocalizedStrings.MobileStrings.BacktestingView_NetProfit;
    }

    /// <summary>
    /// Calls the base first, then binds header, detail and footer views to view-model properties,
    /// with converters where the view needs something other than plain text.
    /// </summary>
    protected override void CreateBindings(
        MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IPositionClosedItemViewModel>, IPositionClosedItemViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // EnvironmentType drives three visuals through separate converters: the header icon
        // background, the account label background and the main image.
        bindingSet.BindBackgroundResourceId(IconView,
            vm => vm.EnvironmentType,
            EnvironmentTypeToCardTypeImageIdConverter.Instance);

        bindingSet.BindText(TitleTextView, vm => vm.Title);
        bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
        bindingSet.BindText(AccountTextView, vm => vm.AccountText);
        bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
        bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPositionClosedImageIdConverter.Instance);
        bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);

        bindingSet.BindText(DirectionValueTextView, vm => vm.DirectionText);
        
        bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);

        bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);

        // Take profit and stop loss are bound as given, with no converter, unlike the position id
        // below.
        bindingSet.BindText(TakeProfitValueTextView, vm => vm.TakeProfit);
        bindingSet.BindText(StopLossValueTextView, vm => vm.StopLoss);
        // PositionId is a long, so it goes through LongToStringConverter before it is shown as
        // text.
        bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId, LongToStringConverter.Instance);

        bindingSet.BindText(ActionButton, vm => vm.ActionText);
        // Ties both the button's click and its enabled state to ActionCommand. The button's label
        // comes from ActionText, even though its id names a close button.
        bindingSet.BindClickAndEnability(ActionButton, vm => vm.ActionCommand);
            
        // The colour comes from the sign of NetProfit, but the text comes from the separate
        // NetProfitWithDepositCurrency property. The two properties must agree, or the colour will
        // not match the amount shown.
        bindingSet.BindTextColorResourceId(NetProfitValueTextView, vm => vm.NetProfit, ValueSignToColorConverter.Instance);
        bindingSet.BindText(NetProfitValueTextView, vm => vm.NetProfitWithDepositCurrency);
    }

    private ImageView IconView => FindViewById<ImageView>(Resource.Id.blotter_position_header_icon);
    private TextView TitleTextView => FindTextViewById(Resource.Id.blotter_position_header_title);
    private TextView TimeTextView => FindTextViewById(Resource.Id.blotter_position_header_time);
    private TextView AccountTextView => FindTextViewById(Resource.Id.blotter_position_header_account);
    private ImageView MainImageView => FindViewById<ImageView>(Resource.Id.blotter_closed_main_icon);
    private TextView MainMessageTextView => FindTextViewById(Resource.Id.blotter_closed_main_message);
    private TextView DirectionTextView => FindTextViewById(Resource.Id.blotter_header_direction_title);
    private TextView DirectionValueTextView => FindTextViewById(Resource.Id.blotter_header_direction_value);
    private TextView SymbolTextView => FindTextViewById(Resource.Id.blotter_header_symbol_title);
    private TextView SymbolValueTextView => FindTextViewById(Resource.Id.blotter_header_symbol_value);
    private TextView QuantityTextView => FindTextViewById(Resource.Id.blotter_header_quantity_title);
    private TextView QuantityValueTextView => FindTextViewById(Resource.Id.blotter_header_quantity_value);
    private TextView TakeProfitTextView => FindTextViewById(Resource.Id.blotter_header_takeprofit_title);
    private TextView TakeProfitValueTextView => FindTextViewById(Resource.Id.blotter_header_takeprofit_value);
    private TextView StopLossTextView => FindTextViewById(Resource.Id.blotter_header_stoploss_title);
    private TextView StopLossValueTextView => FindTextViewById(Resource.Id.blotter_header_stoploss_value);
    private TextView PositionIdTextView => FindTextViewById(Resource.Id.blotter_header_positionid_title);
    private TextView PositionIdValueTextView => FindTextViewById(Resource.Id.blotter_header_positionid_value);
    private TextView NetProfitTextView => FindTextViewById(Resource.Id.blotter_header_netprofit_title);
    private TextView NetProfitValueTextView => FindTextViewById(Resource.Id.blotter_header_netprofit_value);
    private Button ActionButton => FindViewById<Button>(Resource.Id.blotter_position_footer_closebutton);
    /// <summary>
    /// Shorthand for the many TextView lookups. Like the properties above, it searches again on
    /// every call and caches nothing.
    /// </summary>
    private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
}
