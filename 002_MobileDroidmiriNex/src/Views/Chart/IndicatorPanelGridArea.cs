/*
 * Provides the Android view for an indicator panel's grid area. It inflates a layout of child
 * views (indicator lines, panel titles, vertical and horizontal grid lines, period separators and
 * drawings) and binds each one to the indicator panel view model through MvvmCross fluent
 * bindings. Child views are looked up by resource id the first time they are needed and then kept
 * in fields. A size controller exists while CreateControllersIfPossible has received a non-null
 * view model, and it is released by DisposeControllersIfNeeded. Size changes resize the edge
 * effect before SizeChanged is raised, and the edge effect is painted over the base drawing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Chart.Title;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.BindingContext;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Registers the Java-side class name, so layout XML can inflate this view under that name.
    /// </summary>
    [Register("ctrader.IndicatorPanelGridArea")]
    public class IndicatorPanelGridArea : ChartViewWithInnerControllers<IndicatorPanelGridArea, IIndicatorPanelViewModel>, IGridArea, IViewWithSize
    {
        private IndicatorLinesView _indicatorLinesView;
        private PanelTitleListView _panelTitleListView;

        private VerticalGridLines _verticalGridLines;

        private HorizontalGridLines _horizontalGridLines;

        private PeriodSeparators _periodSeparators;

        private SizeController _sizeController;

        private DrawingsView _drawingsView;

        public IndicatorPanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            EdgeEffect = new ChartEdgeEffect(context);
            // Width and Height are normally still zero in the constructor because no layout pass
            // has run yet, so the real size arrives later through OnSizeChanged.
            EdgeEffect.SetSize(Width, Height);
        }

        protected override int LayoutId => Resource.Layout.IndicatorPanelGridArea;

        public ChartEdgeEffect EdgeEffect { get; }

        public event Action SizeChanged;

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            // The edge effect is resized before SizeChanged fires, so handlers that read
            // EdgeEffect already see the new bounds.
            EdgeEffect.SetSize(width, height);

            SizeChanged?.Invoke();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Drawing after base.OnDraw places the edge effect on top of everything the view
            // itself paints.
            EdgeEffect.Draw(canvas);
        }

        protected override Task CreateControllersIfPossible(IIndicatorPanelViewModel newViewModel)
        {
            // A null view model creates no size controller, and the method finishes synchronously
            // in both cases by returning Task.CompletedTask.
            if (newViewModel != null)
                _sizeController = new SizeController(this, newViewModel.SizeProvider);

            return Task.CompletedTask;
        }

        protected override void DisposeControllersIfNeeded()
        {
            // The null-conditional call covers the case where no controller was ever created, and
            // clearing the field makes a second call do nothing.
            _sizeController?.Dispose();
            _sizeController = null;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // ItemsSource follows the IndicatorLines collection reached through
            // IndicatorLineCollectionViewModel, so the lines view changes whenever that path
            // yields a new collection.
            bindingSet.BindOneWayNullifyOnDispose(
                IndicatorLinesView,
                (v, value) => v.ItemsSource = value,
                (Expression<Func<IIndicatorPanelViewModel, ObservableCollectionWithAsserts<IIndicatorLineViewModel>>>)(vm => vm.IndicatorLineCollectionViewModel.IndicatorLines));

            bindingSet.BindOneWayNullifyOnDispose(
                PanelTitleListView,
                (v, value) => v.ItemsSource = value,
                (Expression<Func<IIndicatorPanelViewModel, ObservableCollection<IPanelTitleViewModel>>>)(vm => vm.TitleCollectionViewModel.Titles));

            // Each helper binds one child view. Every child is reached through its lazy property,
            // so this call also triggers the first lookup of that child.
            BindVerticalGridLines(bindingSet);

            BindHorizontalGridLines(bindingSet);

            BindPeriodSeparators(bindingSet);

            BindDrawingsView(bindingSet);
        }

        private void BindPeriodSeparators(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // The source expression is the whole view model (vm => vm), so the separators receive
            // the panel view model itself rather than a property of it.
            bindingSet.BindOneWayNullifyOnDispose(
                PeriodSeparators,
                (v, value) => v.PanelViewModel = value,
                (Expression<Func<IIndicatorPanelViewModel, IIndicatorPanelViewModel>>)(vm => vm));

            bindingSet.BindOneWay(
                PeriodSeparators,
                (v, value) => v.ChartFramePeriod = value,
                (Expression<Func<IIndicatorPanelViewModel, Common.Domain.ChartFrames.ChartFramePeriod>>)(vm => vm.ChartContextViewModel.ChartFramePeriod));

            // Visibility comes directly from the boolean held by
            // IsPeriodSeparatorsVisibleViewModel.
            bindingSet.BindVisibility(
                PeriodSeparators,
                (Expression<Func<IIndicatorPanelViewModel, bool>>)(vm => vm.IsPeriodSeparatorsVisibleViewModel.Value));

            // The framework Color from the colour configuration is converted with ToAndroidColor
            // before it is assigned to the Android stroke.
            bindingSet.BindOneWay(
                PeriodSeparators,
                (v, value) => v.Stroke = value.ToAndroidColor(),
                (Expression<Func<IIndicatorPanelViewModel, Color>>)(vm => vm.ColorsViewModel.Configuration.PeriodSeparatorsStroke));
        }

        private void BindHorizontalGridLines(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // Options is passed as object together with ChartOption.GridLines as the converter
            // parameter, so visibility depends on whether Options carries that flag.
            bindingSet.BindVisibility(
                HorizontalGridLines,
                (Expression<Func<IIndicatorPanelViewModel, object>>)(vm => vm.ChartOptionsViewModel.Options),
                HasFlagToVisibleOtherwiseToGoneConverter.Instance,
                ChartOption.GridLines);

            // The target here is given as a property expression instead of a setter lambda, and
            // the whole view model is again the source.
            bindingSet.BindProperty(
                HorizontalGridLines,
                (Expression<Func<HorizontalGridLines, IPanelViewModel>>)(v => v.PanelViewModel),
                (Expression<Func<IIndicatorPanelViewModel, IPanelViewModel>>)(vm => vm));

            bindingSet.BindOneWay(
                HorizontalGridLines,
                (v, value) => v.StrokeColor = value.ToAndroidColor(),
                (Expression<Func<IIndicatorPanelViewModel, Color>>)(vm => vm.ColorsViewModel.Configuration.GridStroke));
        }

        private void BindVerticalGridLines(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // This uses the same Options and GridLines condition as the horizontal lines, so one
            // chart option shows or hides both sets of grid lines together.
            bindingSet.BindVisibility(
                VerticalGridLines,
                (Expression<Func<IIndicatorPanelViewModel, object>>)(vm => vm.ChartOptionsViewModel.Options),
                HasFlagToVisibleOtherwiseToGoneConverter.Instance,
                ChartOption.GridLines);

            // Only the vertical lines receive the zoom parameters from the chart context.
            bindingSet.BindOneWay(
                VerticalGridLines,
                (v, value) => v.ZoomParameters = value,
                (Expression<Func<IIndicatorPanelViewModel, IZoomParameters>>)(vm => vm.ChartContextViewModel.ZoomParameters));

            bindingSet.BindOneWayNullifyOnDispose(
                VerticalGridLines,
                (v, value) => v.PanelViewModel = value,
                (Expression<Func<IIndicatorPanelViewModel, IIndicatorPanelViewModel>>)(vm => vm));

            bindingSet.BindOneWay(
                VerticalGridLines,
                (v, value) => v.StrokeColor = value.ToAndroidColor(),
                (Expression<Func<IIndicatorPanelViewModel, Color>>)(vm => vm.ColorsViewModel.Configuration.GridStroke));
        }

        private void BindDrawingsView(MvxFluentBindingDescriptionSet<IndicatorPanelGridArea, IIndicatorPanelViewModel> bindingSet)
        {
            // The calls are chained because each fluent binding call returns the binding set,
            // which adds the theme binding to the same set.
            bindingSet.BindOneWayNullifyOnDispose(
                DrawingsView,
                (v, value) => v.PanelViewModel = value,
                (Expression<Func<IIndicatorPanelViewModel, IIndicatorPanelViewModel>>)(vm => vm))
                .BindOneWay(
                DrawingsView,
                (v, value) => v.ChartTheme = value,
                (Expression<Func<IIndicatorPanelViewModel, Theme>>)(vm => vm.ColorsViewModel.Theme));
        }

        /// <summary>
        /// The lookup result is cached only when it is non-null, so FindViewById runs again on
        /// later accesses until the view is found.
        /// </summary>
        private HorizontalGridLines HorizontalGridLines
            => _horizontalGridLines ?? (_horizontalGridLines = FindViewById<HorizontalGridLines>(Resource.Id.HorizontalGridLines));

        private VerticalGridLines VerticalGridLines
            => _verticalGridLines ?? (_verticalGridLines = FindViewById<VerticalGridLines>(Resource.Id.VerticalGridLines));

        private IndicatorLinesView IndicatorLinesView => _indicatorLinesView ?? (_indicatorLinesView = FindViewById<IndicatorLinesView>(Resource.Id.IndicatorLinesView));
        private PeriodSeparators PeriodSeparators => _periodSeparators ?? (_periodSeparators = FindViewById<PeriodSeparators>(Resource.Id.PeriodSeparators));
        private PanelTitleListView PanelTitleListView => _panelTitleListView ?? (_panelTitleListView = FindViewById<PanelTitleListView>(Resource.Id.PanelTitleListView));
        /// <summary>
        /// Unlike the other children, DrawingsView is public, so code outside this class can reach
        /// it.
        /// </summary>
        public DrawingsView DrawingsView => _drawingsView ?? (_drawingsView = FindViewById<DrawingsView>(Resource.Id.DrawingsView));

        /// <summary>
        /// These explicit interface members expose the view's own Context, Touch, Width and Height
        /// through IGridArea and IViewWithSize.
        /// </summary>
        Context IGridArea.Context => Context;

        /// <summary>
        /// Subscriptions made through IGridArea are forwarded to the view's Touch event, so those
        /// handlers receive this view's touch events directly.
        /// </summary>
        event EventHandler<TouchEventArgs> IGridArea.Touch
        {
            add => Touch += value;
            remove => Touch -= value;
        }

        int IViewWithSize.Width => Width;
        int IViewWithSize.Height => Height;
    }
}
