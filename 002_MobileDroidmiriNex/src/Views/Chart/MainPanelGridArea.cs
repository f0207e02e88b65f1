/*
 * Hosts the main chart panel's layered child views (trend bars, tick volume, grid lines, period
 * separators, indicator lines, Ichimoku clouds, titles and drawings), which it finds in an
 * inflated layout and wires to the panel view model. Prebind pushes a few trend-bar values in
 * directly, and CreateBindings then attaches one-way bindings from view-model properties to child
 * view setters. A SizeController exists while a non-null view model is attached and is disposed
 * with the other controllers. Size changes resize the edge effect and are then re-raised through
 * SizeChanged, and drawing paints the base content first with the edge effect on top.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.Instrumentation;
using Common.Domain.Performance;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Chart.Title;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart
{
	/// <summary>
	/// Exposes the class to Java under this name, so layout XML can declare it.
	/// </summary>
	[Register("ctrader.MainPanelGridArea")]
	public class MainPanelGridArea: ChartViewWithInnerControllers<MainPanelGridArea, IMainPanelViewModel>, IGridArea
	{
		/// <summary>
		/// Cached child views, filled on first access by the lookup properties below, so each
		/// FindViewById normally runs once.
		/// </summary>
		private IndicatorLinesView _indicatorLinesView;
		private TrendBarsView _trendBarsView;
		private TickVolumeView _tickVolumeView;
		private View _progressBarArea;
		private VerticalGridLines _verticalGridLines;
		private HorizontalGridLines _horizontalGridLines;
		private PeriodSeparators _periodSeparators;
		private SizeController _sizeController;
		private PanelTitleListView _panelTitleListView;
		private CloudsOfIchimokusCollectionPanelView _cloudsOfIchimokusCollectionPanelView;

		public MainPanelGridArea(Context context, IAttributeSet attrs): base(context, attrs)
		{
			// Width and Height are still 0 before layout, so this size is provisional until
			// OnSizeChanged supplies the measured one.
			EdgeEffect = new ChartEdgeEffect(context);
			EdgeEffect.SetSize(Width, Height);
		}

		protected override int LayoutId => Resource.Layout.MainPanelView;

		public ChartEdgeEffect EdgeEffect { get; }

		/// <summary>
		/// Raised only after EdgeEffect has been resized, so handlers see a consistent size.
		/// </summary>
		public event Action SizeChanged;

		protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
		{
			base.OnSizeChanged(width, height, oldWidth, oldHeight);

			// Resize the edge effect before notifying subscribers; the reverse order would let
			// handlers run against the old edge size.
			EdgeEffect.SetSize(width, height);
			SizeChanged?.Invoke();
		}

		protected override void OnDraw(Canvas canvas)
		{
			using (SystemTrace.Measure())
			{
				base.OnDraw(canvas);
				// Drawn after the base content so the edge glow overlays the bars and lines.
				EdgeEffect.Draw(canvas);
			}
		}

		protected override System.Threading.Tasks.Task CreateControllersIfPossible(IMainPanelViewModel mainPanelViewModel)
		{
			// With a null view model no controller is created and any existing field value is left
			// as is.
			if (mainPanelViewModel != null)
			{
				_sizeController = new SizeController(this, mainPanelViewModel.SizeProvider);
			}
			return System.Threading.Tasks.Task.CompletedTask;
		}

		protected override void DisposeControllersIfNeeded()
		{
			_sizeController?.Dispose();
			// Clearing the field makes a second dispose a no-op and lets a later create start
			// fresh.
			_sizeController = null;
		}

		public override BindMode Prebind(IMainPanelViewModel viewModel)
		{
			base.Prebind(viewModel);

			// viewModel must be non-null here. These values match what BindTrendBarsView binds
			// later, so the trend bars already have a model, zoom, plot type and period before
			// bindings run; Theme is left to the binding.
			TrendBarsView.PanelViewModel = viewModel;
			TrendBarsView.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
			TrendBarsView.PlotType = viewModel.PlotTypeViewModel.PlotType;
			TrendBarsView.ChartFramePeriod = viewModel.ChartContextViewModel.ChartFramePeriod;

			return BindMode.BindOutgoing;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The progress overlay is shown only while the view model reports loading.
			bindingSet.BindVisibility(ProgressBarArea, vm => vm.LoadingStatusViewModel.IsLoading);

			BindTickVolumeView(bindingSet);
			BindHorizontalGridLines(bindingSet);
			BindVerticalGridLines(bindingSet);
			BindPeriodSeparators(bindingSet);
			BindTrendBarsView(bindingSet);

			// The calls are nested: each inner call's result is the first argument of the next,
			// binding the ItemsSource of indicator lines, then Ichimoku clouds, then titles to
			// their collections.
			bindingSet.BindOneWayNullifyOnDispose(
				bindingSet.BindOneWayNullifyOnDispose(
					bindingSet.BindOneWayNullifyOnDispose(IndicatorLinesView,
						(v, value) => v.ItemsSource = value, vm => vm.IndicatorLineCollectionViewModel.IndicatorLines),
					CloudsOfIchimokusCollectionView,
					(v, value) => v.ItemsSource = value, vm => vm.CloudsOfIchimokusViewModel.Collection),
				PanelTitleListView,
				(v, value) => v.ItemsSource = value, vm => vm.TitleCollectionViewModel.Titles);

			BindDrawingsView(bindingSet);
		}

		private void BindPeriodSeparators(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			// The whole view model is passed through (vm => vm), not one of its properties.
			bindingSet.BindOneWayNullifyOnDispose(PeriodSeparators, (v, value) => v.PanelViewModel = value, vm => vm);
			bindingSet.BindOneWay(PeriodSeparators, (v, value) => v.ChartFramePeriod = value, vm => vm.ChartContextViewModel.ChartFramePeriod);
			bindingSet.BindVisibility(PeriodSeparators, vm => vm.IsPeriodSeparatorsVisibleViewModel.Value);
			// Colours come from the view model's colour configuration and are converted to Android
			// colours on each update.
			bindingSet.BindOneWay(PeriodSeparators, (v, value) => v.Stroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.PeriodSeparatorsStroke);
		}

		private void BindHorizontalGridLines(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			// Visible only when Options includes the Grid flag, otherwise Gone; vertical lines use
			// the same flag, so both toggle together.
			bindingSet.BindVisibility(HorizontalGridLines, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Grid);
			bindingSet.BindOneWayNullifyOnDispose(HorizontalGridLines, (v, value) => v.PanelViewModel = value, vm => vm);
			bindingSet.BindOneWay(HorizontalGridLines, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
		}

		private void BindVerticalGridLines(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet.BindVisibility(VerticalGridLines, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.Grid);
			// Only the vertical lines take zoom parameters; the horizontal lines get just the view
			// model and stroke.
			bindingSet.BindOneWay(VerticalGridLines, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);
			bindingSet.BindOneWayNullifyOnDispose(VerticalGridLines, (v, value) => v.PanelViewModel = value, vm => vm);
			bindingSet.BindOneWay(VerticalGridLines, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
		}

		private void BindTrendBarsView(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			// Repeats the Prebind assignments as live bindings, so later view-model changes keep
			// reaching the trend bars.
			bindingSet.BindOneWayNullifyOnDispose(TrendBarsView, (v, value) => v.PanelViewModel = value, vm => vm);
			bindingSet.BindOneWay(TrendBarsView, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);
			bindingSet.BindOneWay(TrendBarsView, (v, value) => v.PlotType = value, vm => vm.PlotTypeViewModel.PlotType);
			bindingSet.BindOneWay(TrendBarsView, (v, value) => v.Theme = value, vm => vm.ColorsViewModel.Theme);
			bindingSet.BindOneWay(TrendBarsView, (v, value) => v.ChartFramePeriod = value, vm => vm.ChartContextViewModel.ChartFramePeriod);
		}

		private void BindDrawingsView(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet.BindOneWayNullifyOnDispose(DrawingsView, (v, value) => v.PanelViewModel = value, vm => vm);
			bindingSet.BindOneWay(DrawingsView, (v, value) => v.ChartTheme = value, vm => vm.ColorsViewModel.Theme);
		}

		private void BindTickVolumeView(MvxFluentBindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			// Tick volume is shown or hidden by the view model's ShowTickVolume value.
			bindingSet.BindVisibility(TickVolumeView, vm => vm.ShowTickVolume);
			bindingSet.BindOneWayNullifyOnDispose(TickVolumeView, (v, value) => v.PanelViewModel = value, vm => vm);
			bindingSet.BindOneWay(TickVolumeView, (v, value) => v.Stroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.TickVolume);
		}

		/// <summary>
		/// Looks up the ColoredLaserPanelView id; if the lookup returns null the field stays null
		/// and the search repeats on the next access.
		/// </summary>
		private IndicatorLinesView IndicatorLinesView => _indicatorLinesView ?? (_indicatorLinesView = FindViewById<IndicatorLinesView>(Resource.Id.ColoredLaserPanelView));

		private CloudsOfIchimokusCollectionPanelView CloudsOfIchimokusCollectionView =>  _cloudsOfIchimokusCollectionPanelView ?? (_cloudsOfIchimokusCollectionPanelView = FindViewById<CloudsOfIchimokusCollectionPanelView>(Resource.Id.CloudsOfIchimokusCollectionView)); 

		private TrendBarsView TrendBarsView => _trendBarsView ?? (_trendBarsView = FindViewById<TrendBarsView>(Resource.Id.TrendBarsView));

		/// <summary>
		/// Not cached, unlike the other children, so every access calls FindViewById again.
		/// </summary>
		public DrawingsView DrawingsView =>  FindViewById<DrawingsView>(Resource.Id.DrawingsView);

		private TickVolumeView TickVolumeView => _tickVolumeView ?? (_tickVolumeView = FindViewById<TickVolumeView>(Resource.Id.TickVolumeView));

		private View ProgressBarArea => _progressBarArea ?? (_progressBarArea = FindViewById<View>(Resource.Id.ChartPanelProgressBarArea));

		private VerticalGridLines VerticalGridLines => _verticalGridLines ?? (_verticalGridLines = FindViewById<VerticalGridLines>(Resource.Id.VerticalGridLines));

		private HorizontalGridLines HorizontalGridLines => _horizontalGridLines ?? (_horizontalGridLines = FindViewById<HorizontalGridLines>(Resource.Id.HorizontalGridLines));

		private PeriodSeparators PeriodSeparators => _periodSeparators ?? (_periodSeparators = FindViewById<PeriodSeparators>(Resource.Id.PeriodSeparators));

		private PanelTitleListView PanelTitleListView => _panelTitleListView ?? (_panelTitleListView = FindViewById<PanelTitleListView>(Resource.Id.PanelTitleListView));

		/// <summary>
		/// The explicit interface members below forward to the Android View's own Context, Touch,
		/// Width and Height.
		/// </summary>
		Context IGridArea.Context => Context;

		event EventHandler<TouchEventArgs> IGridArea.Touch
		{
			// Subscribing through IGridArea attaches directly to the view's Touch event, so the
			// same handler must be removed through the interface to detach it.
			add => Touch += value;
			remove => Touch -= value;
		}

		int IViewWithSize.Width => Width;

		int IViewWithSize.Height => Height;
	}
}
