/*
 * Hosts the chart's main price panel, which holds the axes, the bid and ask price lines, the grid
 * area, the crosshair tool panel, the scrollable trade and target-level collections, and the
 * warning and scroll-to-end icons, all driven by an IMainPanelViewModel. Prebind pushes the first
 * values straight into the child views, and CreateBindings declares the bindings that keep them in
 * step with the view model afterwards. CreateControllersIfPossible builds the gesture and
 * behaviour controllers (scroll, zoom, auto scale, double-tap fit, crosshair, trades, drawings)
 * only for a normal-size chart. DisposeControllersIfNeeded cancels the shared private token and
 * then releases and nulls every controller.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.Trades;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Trades;
using Color = Core.Framework.Extension.System.Color;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.WeakSubscription;

namespace Mobile.Droid.miriNex.Views.Chart
{
	/// <summary>
	/// The generic arguments give the base class this view type and the view model interface, so
	/// the fluent binding set in CreateBindings is typed against both.
	/// </summary>
	public class MainPanelView : ChartViewWithInnerControllers<MainPanelView, IMainPanelViewModel>
	{
		private AutoScaleController _autoScaleController;
		private IChartPriceScrollableCollectionController _chartTradeCollectionController;
		private ICrosshairPanelController _crosshairPanelController;

        private IDrawingsController _drawingsController;
        /// <summary>
        /// Created together with the controllers in CreateControllersIfPossible and canceled first
        /// in DisposeControllersIfNeeded; later steps of controller creation check it.
        /// </summary>
        private IPrivateCancellationToken _privateCancellationToken;
        private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
        private ScrollController _scrollController;
        private ZoomController _zoomController;
        
        public MainPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			
		}

		/// <summary>
		/// Each of these child-view properties calls FindViewById on every access and keeps no
		/// cached reference, so each use searches the inflated layout again.
		/// </summary>
		private Mobile.Droid.miriNex.Views.Chart.Axes.Y.PriceLineView BidLineView => FindViewById<PriceLineView>(Resource.Id.bidLineView);
		private Mobile.Droid.miriNex.Views.Chart.Axes.Y.PriceLineView AskLineView => FindViewById<PriceLineView>(Resource.Id.askLineView);
		private View XAxisSeparator => FindViewById<View>(Resource.Id.xAxisSeparator);
		private View YAxisSeparator => FindViewById<View>(Resource.Id.yAxisSeparator);
		private XAxis XAxis => FindViewById<XAxis>(Resource.Id.xAxis);
		private YAxis YAxis => FindViewById<YAxis>(Resource.Id.yAxis);
		private ImageView ScrollToTheEndImageView => FindViewById<ImageView>(Resource.Id.scrollToTheEndImageView);
		private MainPanelGridArea MainPanelGridArea => FindViewById<MainPanelGridArea>(Resource.Id.mainPanelGridArea);
		private CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.crosshairToolPanelView);
		private ChartPriceScrollableCollectionView ChartPriceScrollableCollectionView => FindViewById<ChartPriceScrollableCollectionView>(Resource.Id.chartPriceScrollableCollectionView);
		private ChartTradingCentralTargetLevelCollectionView ChartTradingCentralTargetLevelCollectionView => FindViewById<ChartTradingCentralTargetLevelCollectionView>(Resource.Id.ChartTradingCentralTargetLevelCollectionView);
		private ChartBbspTargetLevelCollectionView ChartBbspTargetLevelCollectionView => FindViewById<ChartBbspTargetLevelCollectionView>(Resource.Id.ChartBbspTargetLevelCollectionView);
		private DrawingsAnchorView DrawingsAnchorView => FindViewById<DrawingsAnchorView>(Resource.Id.ChartDrawingsAnchorView);
		private FrameLayout LimitTradesCountWarningImageHolderView => FindViewById<FrameLayout>(Resource.Id.LimitTradesCountWarningImageHolderView);
		private FrameLayout HangingTrendBarRequestsWarningImageHolderView => FindViewById<FrameLayout>(Resource.Id.HangingTrendBarRequestsWarningImageHolderView);

        /// <summary>
        /// The layout that supplies all the child view ids used by the properties above.
        /// </summary>
        protected override int LayoutId => Resource.Layout.Chart_MainPanelView;

        /// <summary>
        /// Runs the base styling first, then styles the two price lines.
        /// </summary>
        protected override void ApplyStyles()
	    {
	        base.ApplyStyles();
	        CrosshairToolPanelView.ShowDateTimeLabel = true;
	        // Both price lines share one stroke width and differ only in the colour read from
	        // their colour resource.
	        var defaultLineStrokeThickness = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            var bidColor = Resource.Color.colors_light_chart_realtime_label_bid_arrow_left_fill.ColorFromResourceId();
	        BidLineView.LineParameters = new LineParameters(bidColor, defaultLineStrokeThickness, 0f);
	        var askColor = Resource.Color.colors_light_chart_realtime_label_ask_arrow_left_fill.ColorFromResourceId();
	        AskLineView.LineParameters = new LineParameters(askColor, defaultLineStrokeThickness, 0f);
	    }

	    private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
	    {
            return new AutoScaleController(panelViewModel);
	    }

	    /// <summary>
	    /// The zoom service comes from the application resolver, so the controller gets the shared
	    /// instance instead of building its own.
	    /// </summary>
	    private static ZoomController CreateZoomController(View gridArea, IPanelViewModel panelViewModel)
	    {
	        var zoomService = Resolve<IZoomService>();
	        return new ZoomController(gridArea, panelViewModel, zoomService);
	    }

	    /// <summary>
	    /// The scroll controller also receives the resolved IChoreographer along with the grid area
	    /// and the view model.
	    /// </summary>
	    private static ScrollController CreateScrollController(IGridArea mainPanelGridArea, IPanelViewModel panelViewModel)
	    {
	        var choreographer = Resolve<IChoreographer>();
	        return new ScrollController(mainPanelGridArea, panelViewModel, choreographer);
	    }

	    private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IMainPanelViewModel panelViewModel, YAxis yAxis)
	    {
	        return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
	    }

        /// <summary>
        /// Returns without work when no view model is given, or when a held token has already been
        /// canceled; after DisposeControllersIfNeeded the field is null, so this guard does not
        /// block a later rebuild.
        /// </summary>
        protected override async Task CreateControllersIfPossible(IMainPanelViewModel newViewModel)
        {
	        if (newViewModel == null || _privateCancellationToken?.IsCanceled == true)
	        {
	            return;
	        }

	        var viewModel = newViewModel;
	        var panelContext = viewModel.PanelContext;
	        // Controllers are built only for ChartSize.Normal; for any other size every controller
	        // field stays null, and the null-conditional calls in DisposeControllersIfNeeded then
	        // do nothing.
	        if (panelContext.ChartContext.ChartSize == ChartSize.Normal)
	        {
                // A fresh token is made before any controller so that the check below refers to
                // this creation pass.
                _privateCancellationToken = new PrivateCancellationToken();
	            _scrollController = CreateScrollController(MainPanelGridArea, viewModel);
	            _scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);
	            _zoomController = CreateZoomController(MainPanelGridArea, viewModel);
	            _autoScaleController = CreateAutoScaleController(viewModel);
	            _crosshairPanelController = Resolve<ICrosshairPanelControllerFactory>().Create(isMainPanel: true, panelContext, viewModel.CrosshairToolPanelViewModel, MainPanelGridArea);
	            // If the token has been canceled, or set to null by DisposeControllersIfNeeded,
	            // the comparison is false (a null IsCanceled compared with false gives false), and
	            // the trade collection and drawings controllers are not created.
	            if (_privateCancellationToken?.IsCanceled == false)
	            {
	                _chartTradeCollectionController = Resolve<IChartPriceScrollableCollectionControllerFactory>().Create(panelContext, viewModel.ChartPriceScrollables, MainPanelGridArea);
	                // The drawings controller gets the grid area's drawings view paired with the
	                // anchor view, the panel context, the chart's UI-thread drawing repository and
	                // the AllDrawingsMatchFilter instance.
	                _drawingsController = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IDrawingsControllerFactory>().Create(new DrawingViewCollection(MainPanelGridArea.DrawingsView, DrawingsAnchorView), MainPanelGridArea, viewModel.PanelContext, viewModel.PanelContext.ChartContext.UIThreadDrawingRepository, AllDrawingsMatchFilter.Instance);
                }
            }
        }

	    /// <summary>
	    /// Shared helper for the static factory methods and controller creation; it forwards to the
	    /// application-wide resolver singleton.
	    /// </summary>
	    private static T Resolve<T>()
	    {
	        return Core.Framework.Extension.Application.Resolver.Instance.Resolve<T>();
	    }

	    /// <summary>
	    /// Assigns the current view model values directly to the child views, so they are filled
	    /// before the bindings from CreateBindings take over.
	    /// </summary>
	    public override BindMode Prebind(IMainPanelViewModel viewModel)
        {
            base.Prebind(viewModel);
            // The axes get the chart's zoom parameters and the panel view model itself, the same
            // sources their bindings use.
            XAxis.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
            XAxis.PanelViewModel = viewModel;
            
            YAxis.ScalePrecision = viewModel.ScalePrecision;
            YAxis.PanelViewModel = viewModel;

            // Price lines read their price from the UI-thread price line view model inside each
            // wrapper.
            AskLineView.Price = viewModel.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
            AskLineView.PanelContext = viewModel.PanelContext;
            // Visibility comes from testing the chart options for the Ask flag with the same
            // converter that the later visibility binding uses, so the initial and bound states
            // agree; the bid line below does the same with the Bid flag.
            AskLineView.Visibility = HasFlagToVisibleOtherwiseToGoneConverter.ConvertStatic(viewModel.ChartOptionsViewModel.Options, ChartOption.Ask);

            BidLineView.Price = viewModel.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
            BidLineView.Visibility = HasFlagToVisibleOtherwiseToGoneConverter.ConvertStatic(viewModel.ChartOptionsViewModel.Options, ChartOption.Bid);
            BidLineView.PanelContext = viewModel.PanelContext;

            // The grid area and crosshair panel get their data contexts here and again through
            // BindDataContext in CreateBindings.
            MainPanelGridArea.DataContext = viewModel;
            CrosshairToolPanelView.DataContext = viewModel.CrosshairToolPanelViewModel;
            
            // The returned mode is handed back to the caller of Prebind.
            return BindMode.OneTimeThenLostAllReferences;
        }

        /// <summary>
        /// Declares the lasting bindings; most are one-way from the view model to the child views.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MainPanelView, IMainPanelViewModel> bindingSet)
		{
		    base.CreateBindings(bindingSet);

		    bindingSet.BindOneWay(XAxis, v => v.ZoomParameters, vm => vm.ChartContextViewModel.ZoomParameters);
		    // The NullifyOnDispose variants are used where the target property holds the view
		    // model, the panel context or an items source itself.
		    bindingSet.BindOneWayNullifyOnDispose(XAxis, v => v.PanelViewModel, vm => vm);
		    bindingSet.BindOneWay(XAxis, v => v.SeparatorStroke, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
		    bindingSet.BindOneWay(XAxis, v => v.LabelForeground, vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

		    bindingSet.BindOneWay(YAxis, v => v.ScalePrecision, vm => vm.ScalePrecision);
		    bindingSet.BindOneWayNullifyOnDispose(YAxis, v => v.PanelViewModel, vm => vm);
		    bindingSet.BindOneWay(YAxis, v => v.SeparatorStroke, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
		    bindingSet.BindOneWay(YAxis, v => v.LabelForeground, vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

		    bindingSet.BindOneWay(AskLineView, v => v.Price, vm => vm.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price);
		    // The Ask flag is passed as the converter parameter, so the line's visibility follows
		    // whether the options contain that flag.
		    bindingSet.BindVisibility(AskLineView, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Ask);
		    bindingSet.BindOneWayNullifyOnDispose(AskLineView, v => v.PanelContext, vm => vm.PanelContext);
		    bindingSet.BindOneWay(AskLineView, v => v.BackgroundColor, vm => vm.ColorsViewModel.Configuration.Background);

		    bindingSet.BindOneWay(BidLineView, v => v.Price, vm => vm.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price);
            bindingSet.BindVisibility(BidLineView, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Bid);
		    bindingSet.BindOneWayNullifyOnDispose(BidLineView, v => v.PanelContext, vm => vm.PanelContext);
            bindingSet.BindOneWay(BidLineView, v => v.BackgroundColor, vm => vm.ColorsViewModel.Configuration.Background);

		    bindingSet.BindDataContext(MainPanelGridArea, c => c);
		    bindingSet.BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel);
		    // Items come from the main-thread view model of the price scrollables, the same
		    // collection the trade collection controller is created with.
		    bindingSet.BindOneWayNullifyOnDispose(ChartPriceScrollableCollectionView, v => v.ItemsSource, vm => vm.ChartPriceScrollables.MainThreadViewModel.Items);
		    // TopItem uses BindProperty rather than the one-way form used for the other
		    // properties.
		    bindingSet.BindProperty(ChartPriceScrollableCollectionView, v => v.TopItem, vm => vm.ChartPriceScrollables.MainThreadViewModel.TopItem);
		    // Each collection view's visibility is the inverse of the loading flag, so it is
		    // hidden while IsLoading is true.
		    bindingSet.BindInvertedVisibility(ChartPriceScrollableCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);
		    bindingSet.BindOneWayNullifyOnDispose(ChartTradingCentralTargetLevelCollectionView, v => v.ItemsSource, vm => vm.TradingCentralTarget.MainThreadTradingCentralViewModel.Levels);
		    bindingSet.BindInvertedVisibility(ChartTradingCentralTargetLevelCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);
		    bindingSet.BindOneWayNullifyOnDispose(ChartBbspTargetLevelCollectionView, v => v.ItemsSource, vm => vm.BbspTarget.MainThreadTradingCentralViewModel.Levels);
		    bindingSet.BindInvertedVisibility(ChartBbspTargetLevelCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

		    // The panel background and both axis separators take their colours from the colour
		    // configuration, so a theme change recolours them through the bindings.
		    bindingSet.BindBackgroundToPclColor(this, vm => vm.ColorsViewModel.Configuration.Background);
		    bindingSet.BindBackgroundToPclColor(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
		    bindingSet.BindBackgroundToPclColor(XAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
		    // The anchor view receives the panel view model and the chart theme in one chained
		    // binding.
		    bindingSet.BindOneWayNullifyOnDispose(DrawingsAnchorView, v => v.PanelViewModel, vm => vm).BindOneWay(DrawingsAnchorView, v => v.ChartTheme, vm => vm.ColorsViewModel.Theme);

		    // Each warning holder is shown by a view model flag and its click runs the matching
		    // dialog command, with enablement following that command.
		    bindingSet.BindVisibility(LimitTradesCountWarningImageHolderView, vm => vm.ChartPriceScrollables.MainThreadViewModel.IsWarningImageVisible)
                .BindClickAndEnability(LimitTradesCountWarningImageHolderView, vm => vm.ChartPriceScrollables.MainThreadViewModel.ShowLimitWarningDialogCommand);

		    bindingSet.BindVisibility(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
                .BindClickAndEnability(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.ShowHangingRequestsDialogCommand);

		    bindingSet.BindVisibility(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
                .BindClickAndEnability(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.ShowHangingRequestsDialogCommand);

            // The scroll-to-end image's click, image resource and visibility all follow the
            // ScrollToDefaultPositionViewModel; the position kind picks both the image and the
            // visibility through their converters.
            bindingSet.BindClickAndEnability(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToTheEndCommand)
                .BindImageResourceFromId(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind, ScrollToDefaultPositionKindToResourceIdConverter.Instance)
                .BindVisibility(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind, ScrollToDefaultPositionKindToVisibilityConverter.Instance);
        }
        /// <summary>
        /// Safe to call repeatedly: every field is checked with the null-conditional operator and
        /// then set to null, so a second call finds nothing to dispose.
        /// </summary>
        protected override void DisposeControllersIfNeeded()
	    {
	        // The token is canceled before the controllers are disposed, so a creation pass that
	        // checks it afterwards sees it canceled or null and skips the remaining controllers.
	        _privateCancellationToken?.Cancel();
	        _privateCancellationToken = null;
	        
	        _scrollController?.Dispose();
	        _scrollController = null;

	        _autoScaleController?.Dispose();
	        _autoScaleController = null;

	        _scaleToFitOnDoubleTapController?.Dispose();
	        _scaleToFitOnDoubleTapController = null;

	        _crosshairPanelController?.Dispose();
	        _crosshairPanelController = null;
	        
            _zoomController?.Dispose();
	        _zoomController = null;

	        _chartTradeCollectionController?.Dispose();
	        _chartTradeCollectionController = null;
	        // The drawings controller is released last, after the trade collection controller.
	        _drawingsController?.Dispose();
	        _drawingsController = null;
	    }
	}
}
