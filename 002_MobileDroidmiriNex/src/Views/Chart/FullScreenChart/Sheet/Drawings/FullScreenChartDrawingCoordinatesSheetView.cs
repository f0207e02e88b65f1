/*
 * Shows the coordinate parameters of a chart drawing in a sheet. The Parameters list fills a
 * horizontal items control, whose item views come from ViewFactory. The ContainedParameters of
 * SelectedParameter fill a recycler view that is visible only while SelectedParameter is non-null.
 * The background and separator colors come from the chart color configuration. The factory is
 * attached in OnLayoutReady, while the items source, template selector and colors are set in
 * CreateBindings.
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
    [Register("mirinex.FullScreenChartDrawingCoordinatesSheetView")]
    public sealed class FullScreenChartDrawingCoordinatesSheetView :
        BindableConstraintView
        <FullScreenChartDrawingCoordinatesSheetView, IDrawingCoordinatesSheetViewModel>
    {
        public FullScreenChartDrawingCoordinatesSheetView(Context context)
            : base(context)
        {
            
        }

        public FullScreenChartDrawingCoordinatesSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.full_screen_chart_drawing_coordinates_sheet_view;

        /// <summary>
        /// ViewFactory is installed only once the layout is ready, because the horizontal control
        /// is looked up by id in the inflated layout.
        /// </summary>
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            HorizontalItemsControl.SetViewFactory(ViewFactory);
        }

        /// <summary>
        /// Maps each item view model to a new view with its DataContext already set. Cases are
        /// tried from top to bottom, so a color parameter gets the color view even if it also
        /// matches the general parameter interface. Any other type throws
        /// InvalidOperationException.
        /// </summary>
        private View ViewFactory(object viewModel, Context context)
        {
            switch (viewModel)
            {
                case IDrawingParametersSheetColorParameterViewModel colorParameter:
                    return new DrawingParametersSheetColorParameterView(context) {DataContext = colorParameter};
                case IDrawingParametersSheetParameterViewModel containedParameter:
                    return new DrawingParametersSheetParameterView(context) {DataContext = containedParameter};
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Keeps the base bindings, then binds the background, the two lists and the separator
        /// color.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FullScreenChartDrawingCoordinatesSheetView, IDrawingCoordinatesSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet
                .BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

            // The recycler view picks each row's layout through a DrawingItemTemplateSelector,
            // which is set before its ItemsSource binding is added.
            SelectedParameterDecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());

            // Visibility depends only on SelectedParameter: a null selection hides the recycler,
            // and any non-null selection shows it.
            bindingSet
                .BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
                .BindItemsSource(SelectedParameterDecoratedRecyclerView,
                    vm => vm.SelectedParameter.ContainedParameters)
                .BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter,
                    parameter => parameter != null);

            bindingSet
                .BindBackgroundToPclColor(Separator, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
        }

        private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.HorizontalItemsControl);
        
        private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.SelectedParameterDecoratedRecyclerView);
        
        private View Separator => FindViewById<View>(Resource.Id.Separator);
    }
}
