/*
 * Shows the editable parameters of a chart drawing in a sheet. Parameters fills a horizontal items
 * control through ViewFactory, and the ContainedParameters of SelectedParameter fill a recycler
 * view. An Advanced clickable area runs EditDrawingCommand. SelectedParameter decides which lower
 * part is shown: a non-null value shows the recycler and a null value shows Advanced instead. The
 * colors for the background, separator and Advanced text and icon come from the chart color
 * configuration.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Combiners;
using MvvmCross.ViewModels;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    [Register("mirinex.FullScreenChartDrawingDetailsSheetView")]
    public sealed class FullScreenChartDrawingDetailsSheetView :
        BindableConstraintView
        <FullScreenChartDrawingDetailsSheetView, IDrawingDetailsSheetViewModel>
    {
        public FullScreenChartDrawingDetailsSheetView(Context context)
            : base(context)
        {
            
        }

        public FullScreenChartDrawingDetailsSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.full_screen_chart_drawing_details_sheet_view;

        /// <summary>
        /// ViewFactory is attached to the horizontal control after the layout is inflated, since
        /// that control is found by id.
        /// </summary>
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            HorizontalItemsControl.SetViewFactory(ViewFactory);
        }

        /// <summary>
        /// Besides color and general parameters, this factory also handles toggle parameters. Cases
        /// are checked in order: color, then toggle, then the general parameter interface. A view
        /// model that matches several of these therefore gets the more specific view, and an
        /// unmatched type throws InvalidOperationException.
        /// </summary>
        private View ViewFactory(object viewModel, Context context)
        {
            switch (viewModel)
            {
                case IDrawingParametersSheetColorParameterViewModel colorParameter:
                    return new DrawingParametersSheetColorParameterView
                    (
                        context)
                    {
                        DataContext = colorParameter
                    };
                
                case IDrawingParametersSheetToggleParameterViewModel toggleParameter:
                    return new DrawingParametersSheetToggleParameterView(context) {DataContext = toggleParameter};

                case IDrawingParametersSheetParameterViewModel containedParameter:
                    return new DrawingParametersSheetParameterView(context) {DataContext = containedParameter};
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FullScreenChartDrawingDetailsSheetView, IDrawingDetailsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet
                .BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

            // Each row of the recycler gets its layout from a DrawingItemTemplateSelector, which
            // is set before the ItemsSource binding below.
            SelectedParameterDecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());

            // The two visibility bindings use opposite tests on SelectedParameter. With a null
            // selection the recycler is hidden and Advanced is shown, and tapping Advanced runs
            // EditDrawingCommand. With any non-null selection it is the reverse.
            bindingSet
                .BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
                .BindItemsSource(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter.ContainedParameters)
                .BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter, 
                    parameter => parameter != null)
                .BindVisibility(AdvancedClickableArea, vm => vm.SelectedParameter,
                    parameter => parameter == null)
                .BindClick(AdvancedClickableArea, vm => vm.EditDrawingCommand);

            // The Advanced area's text uses the quarter-transparent menu label color, and its icon
            // tint uses the tools panel tint. Each value is converted with ToAndroidColor as it
            // flows one way from the configuration.
            bindingSet
                .BindBackgroundToPclColor(Separator, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
                .BindOneWay(AdvancedClickableArea, (v, value) => v.TextColor = value.ToAndroidColor(),
                    vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
                .BindOneWay(AdvancedClickableArea, (v, value) => v.ImageTintColor = value.ToAndroidColor(),
                    vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint);
        }

        /// <summary>
        /// Sets the Advanced label from MobileStrings after the base localization has run.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            AdvancedClickableArea.Text = MobileStrings.Advanced;
        }

        /// <summary>
        /// Like the other control properties, this calls FindViewById on every access.
        /// </summary>
        private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.HorizontalItemsControl);
        
        private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.SelectedParameterDecoratedRecyclerView);
        
        private ClickableArea AdvancedClickableArea => FindViewById<ClickableArea>(Resource.Id.AdvancedClickableArea);
        
        private View Separator => FindViewById<View>(Resource.Id.Separator);
    }
}
