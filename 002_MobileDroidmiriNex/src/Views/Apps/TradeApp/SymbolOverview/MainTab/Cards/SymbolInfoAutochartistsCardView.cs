/*
 * Card that shows one Autochartist pattern for the symbol, built from a layout and driven by
 * bindings to ISymbolOverviewAutochartistsCardViewModel. Time-frame chips come from a
 * HorizontalItemsControl whose items are SymbolInfoAutochartistsTimeFrameItem views. Three tap
 * areas page back, open details or page forward. The text fields read through
 * AutochartistViewModel, while the chart picture reads through a separate last-fully-loaded view
 * model and is dimmed while a new image loads. Static captions are set in Localize rather than
 * bound.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;

/// <summary>
/// Register gives the Java type name by which layout XML can reference this view.
/// </summary>
[Register("mirinex.SymbolInfoAutochartistsCardView")]
public class SymbolInfoAutochartistsCardView : BindableView<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel>
{
    /// <summary>
    /// Code-only constructor; passes no attributes to the base.
    /// </summary>
    public SymbolInfoAutochartistsCardView(Context context) : base(context, null)
    {
    }

    public SymbolInfoAutochartistsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    protected override int LayoutId => Resource.Layout.v_symbol_info_autochartists_card;

    protected override void OnLayoutReady()
    {
        base.OnLayoutReady();
        // Each item of TimeFrames becomes a SymbolInfoAutochartistsTimeFrameItem whose DataContext
        // is that item cast to IAutochartistTimeFrameViewModel.
        TimeFramesItemsControl.SetViewFactory(CreateTimeFrameItemView);

        return;

        static View CreateTimeFrameItemView(object viewModel, Context context) =>
            new SymbolInfoAutochartistsTimeFrameItem(context) { DataContext = viewModel.CastTo<IAutochartistTimeFrameViewModel>() };
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The trade view is gone while TradeViewModel is null and otherwise receives it as its own
        // DataContext.
        bindingSet.BindVisibility(AutochartistTradeView, vm => vm.TradeViewModel, NullToGoneNotNullToVisibleConverter.Instance);
        bindingSet.BindDataContext<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel, IBlotterTradeViewModel, IBlotterTradeViewModel>(AutochartistTradeView, vm => vm.TradeViewModel);

        // The details icon and the middle tap area both run ShowDetailsCommand through the same
        // click-and-enablement binding.
        bindingSet.BindClickAndEnability(ShowDetailsImageView, vm => vm.ShowDetailsCommand);

        // The left and right tap areas step to the previous and next pattern.
        bindingSet.BindClickAndEnability(LeftClickableArea, vm => vm.PreviousAutochartistCommand);
        bindingSet.BindClickAndEnability(MidClickableArea, vm => vm.ShowDetailsCommand);
        bindingSet.BindClickAndEnability(RightClickableArea, vm => vm.NextAutochartistCommand);

        bindingSet.BindProperty(TimeFramesItemsControl, v => v.ItemsSource, vm => vm.TimeFrames);
        // Pattern, time, direction and length texts all read through AutochartistViewModel.
        bindingSet.BindText(PatternTextView, vm => vm.AutochartistViewModel.PatternString);
        bindingSet.BindText(IdentifiedTimeTextView, vm => vm.AutochartistViewModel.IdentifiedTimeString);

        // The direction icon is hidden when Direction is null and otherwise picks its drawable
        // through DirectionToImageConverter.
        bindingSet.BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance);
        bindingSet.BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance);
        bindingSet.BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString);

        bindingSet.BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString);
        // The picture binds to LastFullyLoadedAutochartistViewModel, not AutochartistViewModel, so
        // the picture and the text fields read from separate view models.
        // IsLoadingAutochartistImage drives both the image alpha and the progress bar.
        bindingSet.BindImageFromByteArray(ImageView, vm => vm.LastFullyLoadedAutochartistViewModel.ImageViewModel.Image);

        bindingSet.BindProperty(ImageView, v => v.Alpha, vm => vm.IsLoadingAutochartistImage, BoolToTwoThirdsTransparentConverter.Instance);
        bindingSet.BindVisibility(ImageProgressBar, vm => vm.IsLoadingAutochartistImage);

        // The position-and-count label comes preformatted from the view model.
        bindingSet.BindText(SelectedAutochartistAndCountTextView, vm => vm.SelectedAutochartistAndCountString);
    }

    /// <summary>
    /// Captions that do not change with the data are set here from localized strings, with a colon
    /// added to the field titles but not to the card title.
    /// </summary>
    protected override void Localize()
    {
        base.Localize();
        CardTitleTextView.Text = LocalizedStrings.MobileStrings.TechnicalAnalysisByAutochartist;
        IdentifiedTimeTitleTextView.Text = $"{LocalizedStrings.MobileStrings.IdentifiedTime}:";
        DirectionTitleTextView.Text = $"{LocalizedStrings.MobileStrings.Direction}:";
        LengthTitleTextView.Text = $"{LocalizedStrings.MobileStrings.Length}:";
    }

    /// <summary>
    /// Each property looks its view up by id on every access rather than caching it.
    /// </summary>
    private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_title_text);
    private HorizontalItemsControl TimeFramesItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.v_symbol_info_autochartist_card_time_frames_items);
    private TextView PatternTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_pattern_text);
    private ImageView ShowDetailsImageView => FindViewById<ImageView>(Resource.Id.v_symbol_info_autochartist_card_show_details_image);
    private TextView IdentifiedTimeTitleTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_identified_time_title);
    private TextView IdentifiedTimeTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_identified_time_text);
    private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_direction_title);
    private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.v_symbol_info_autochartist_card_direction_image);
    private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_direction_text);
    private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_length_title);
    private TextView LengthTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_length_text);
    private ImageView ImageView => FindViewById<ImageView>(Resource.Id.v_symbol_info_autochartist_card_image);
    private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.v_symbol_info_autochartist_card_image_progress_bar);
    private View LeftClickableArea => FindViewById<View>(Resource.Id.v_symbol_info_autochartist_card_left_clickable_area);
    private View MidClickableArea => FindViewById<View>(Resource.Id.v_symbol_info_autochartist_card_mid_clickable_area);
    private View RightClickableArea => FindViewById<View>(Resource.Id.v_symbol_info_autochartist_card_right_clickable_area);
    private TextView SelectedAutochartistAndCountTextView => FindViewById<TextView>(Resource.Id.v_symbol_info_autochartist_card_selected_autochartist_and_count_text);
    private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.v_symbol_info_autochartist_card_autochartist_trade_view);
}
