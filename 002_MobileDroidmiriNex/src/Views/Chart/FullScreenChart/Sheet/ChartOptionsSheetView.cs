/*
 * Shows the chart options sheet: a fixed set of option rows declared in the layout, plus a divider
 * and a tutorial link. CreateBindings gives each row its own item view model as data context and
 * hides the rows that the view model reports as unavailable. It also colours the sheet, the
 * divider and the tutorial link from the chart colour configuration. Localize then sets the
 * tutorial link's text from the localized strings. Every child view is looked up by resource id
 * each time it is used, so each id must exist in the ChartOptionsSheetView layout.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Core.Framework.Extension.System;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Gives the class a fixed Java name so the layout XML and the Android runtime can find it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("ctrader.ChartOptionsSheetView")]
    public sealed class ChartOptionsSheetView : BindableConstraintView<ChartOptionsSheetView, IChartOptionsSheetViewModel>
    {
        public ChartOptionsSheetView(Context context) : base(context, null)
        {
        }

        public ChartOptionsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Medium;
        protected override int LayoutId => Resource.Layout.ChartOptionsSheetView;

        /// <summary>
        /// Each option row is a separate ChartOptionsSheetItemView found by id on every access; the
        /// row itself renders whatever option item view model it is bound to.
        /// </summary>
        private ChartOptionsSheetItemView AskOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.askOption);
        private ChartOptionsSheetItemView BidOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.bidOption);
        private ChartOptionsSheetItemView PositionsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.positionsOption);
        private ChartOptionsSheetItemView OrdersOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ordersOption);
        private ChartOptionsSheetItemView GridOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.gridOption);
        private ChartOptionsSheetItemView PeriodSeparatorsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.periodSeparatorsOption);
        private ChartOptionsSheetItemView TickVolumeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.tickVolumeOption);
        private ChartOptionsSheetItemView IndicatorTitlesOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.indicatorTitlesOption);
        private ChartOptionsSheetItemView TargetsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.targetsOption);
        private ChartOptionsSheetItemView PriceAlertsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.priceAlertsOption);
        private ChartOptionsSheetItemView ManualDrawingPlacementOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.manualDrawingPlacementOption);
        private ChartOptionsSheetItemView DarkThemeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.darkThemeOption);
        
        /// <summary>
        /// Only its background colour is set here, from the divider colour of the chart
        /// configuration.
        /// </summary>
        private View HorizontalDivider => FindViewById(Resource.Id.horizontalDivider);
        /// <summary>
        /// Gets its text in Localize and its colours and click handling from bindings, not from the
        /// layout.
        /// </summary>
        private ClickableArea TutorialClickableArea => FindViewById<ClickableArea>(Resource.Id.tutorialClickableArea);
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartOptionsSheetView, IChartOptionsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Binds the whole sheet's background to the panel background colour, as the frame
            // period sheet does.
            bindingSet.BindBackgroundToPclColor<ChartOptionsSheetView, IChartOptionsSheetViewModel, ChartOptionsSheetView>(this,
                vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

            // All twelve rows get their data context through a single fluent chain; each row reads
            // its state from the matching property on the sheet view model.
            bindingSet.BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(AskOption, vm => vm.AskOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(BidOption, vm => vm.BidOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(PositionsOption, vm => vm.PositionsOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(OrdersOption, vm => vm.OrdersOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(GridOption, vm => vm.GridOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(PeriodSeparatorsOption, vm => vm.PeriodSeparatorsOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(TickVolumeOption, vm => vm.TickVolumeOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(IndicatorTitlesOption, vm => vm.IndicatorTitlesOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(TargetsOption, vm => vm.TargetsOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(PriceAlertsOption, vm => vm.PriceAlertsOption)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(ManualDrawingPlacementOption, vm => vm.ManualDrawingPlacementOption)
                .BindVisibility(ManualDrawingPlacementOption, vm => vm.IsManualDrawingPlacementOptionVisible)
                .BindDataContext<ChartOptionsSheetView, IChartOptionsSheetViewModel, IChartOptionSheetItemViewModel, IChartOptionSheetItemViewModel>(DarkThemeOption, vm => vm.DarkThemeOption);

            // Positions and Orders share one flag, so both rows are shown or hidden together; the
            // targets row follows its own flag.
            bindingSet.BindVisibility(TargetsOption, vm => vm.IsTargetsOptionEnabled)
                .BindVisibility(PositionsOption, vm => vm.ArePositionsAndOrdersOptionsEnabled)
                .BindVisibility(OrdersOption, vm => vm.ArePositionsAndOrdersOptionsEnabled);

            // The divider's colour is bound separately from the sheet background, so the two can
            // differ.
            bindingSet.BindBackgroundToPclColor<ChartOptionsSheetView, IChartOptionsSheetViewModel, View>(HorizontalDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            // Both the text colour and the icon tint pass through PclColorToAndroidColorConverter,
            // because the configuration holds colours in the shared PCL type rather than as
            // Android colours.
            bindingSet
                .BindProperty(TutorialClickableArea,
                    v => v.TextColor, 
                    vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground,
                    PclColorToAndroidColorConverter.Instance)
                .BindProperty(TutorialClickableArea, v => v.ImageTintColor,
                    vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint,
                    PclColorToAndroidColorConverter.Instance)
                .BindClickAndEnabilityIgnoreQuickClick(TutorialClickableArea, vm => vm.ShowTutorialCommand);
        }

        /// <summary>
        /// Sets text that is not bound: it is assigned once from the localized strings each time
        /// Localize runs.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            // The label comes from the shared MobileStrings resource, so it follows the app's
            // language rather than the chart colours.
            TutorialClickableArea.Text = MobileStrings.ChartPanelTips;
        }
    }
}
