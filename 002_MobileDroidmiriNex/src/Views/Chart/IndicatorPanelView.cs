/*
 * Builds one indicator panel of a chart: it binds the y-axis, crosshair tool panel, grid area and
 * backgrounds to an indicator panel view model. When a non-null view model arrives,
 * CreateControllersIfPossible creates scroll, auto-scale, double-tap scale-to-fit, crosshair, zoom
 * and drawings controllers. Each is tied to that view model and, where it takes a view, to the
 * grid area or y-axis; services and factories come from Resolver.Instance. Each controller stays
 * in a field until DisposeControllersIfNeeded cancels the private token and disposes and nulls
 * them. A later view model can then get a fresh set. Child views are looked up by id on every
 * property access rather than cached.
 */
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Services;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public class IndicatorPanelView : ChartViewWithInnerControllers<IndicatorPanelView, IIndicatorPanelViewModel>
	{
		private AutoScaleController _autoScaleController;
		private ICrosshairPanelController _crosshairPanelController;
		private IDrawingsController _drawingsController;
		/// <summary>
		/// Created anew for each view model in CreateControllersIfPossible, then cancelled and
		/// cleared in DisposeControllersIfNeeded. It is null before the first view model and after
		/// disposal.
		/// </summary>
		[CanBeNull]
		private IPrivateCancellationToken _privateCancellationToken;
		private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
		private ScrollController _scrollController;
		private Zoom.ZoomController _zoomController;

		public IndicatorPanelView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		/// <summary>
		/// The layout this view supplies to its base; the ids read by the lookup properties at the
		/// end of the class must exist in it.
		/// </summary>
		protected override int LayoutId => Resource.Layout.IndicatorPanelView;

		/// <summary>
		/// The choreographer is resolved on each call, so every new view model gets a scroll
		/// controller with the currently registered instance.
		/// </summary>
		private static ScrollController CreateScrollController(IGridArea mainPanelGridArea,
		                                                       IPanelViewModel panelViewModel)
		{
			var choreographer = Resolver.Instance.Resolve<IChoreographer>();
			return new ScrollController(mainPanelGridArea, panelViewModel, choreographer);
		}

		protected override void ApplyStyles()
		{
			base.ApplyStyles();
			// The crosshair tool panel in this panel is styled without its date-time label.
			CrosshairToolPanelView.ShowDateTimeLabel = false;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<IndicatorPanelView, IIndicatorPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Y-axis bindings are one-way; colors arrive in the view model's color type and are
			// converted with ToAndroidColor before being set.
			bindingSet.BindOneWay(YAxis,
			                      (v, value) => v.ScalePrecision = value,
			                      vm => vm.ScalePrecision);
			// The axis receives the whole view model as its panel view model, through the binding
			// variant that nullifies the value on dispose.
			bindingSet.BindOneWayNullifyOnDispose(YAxis,
			                                      (v, value) => v.PanelViewModel = value,
			                                      vm => vm);
			bindingSet.BindOneWay(YAxis,
			                      (v, value) => v.SeparatorStroke = value.ToAndroidColor(),
			                      vm => vm.ColorsViewModel.Configuration.AxisSeparator);
			bindingSet.BindOneWay(YAxis,
			                      (v, value) => v.LabelForeground = value.ToAndroidColor(),
			                      vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

			bindingSet.BindDataContext(CrosshairToolPanelView,
			                           vm => vm.CrosshairToolPanelViewModel);
			// The grid area shares this panel's own view model as its data context, while the
			// crosshair tool panel gets the crosshair sub-view-model.
			bindingSet.BindDataContext(IndicatorPanelGridArea,
			                           vm => vm);

			bindingSet.BindBackgroundToPclColor(this,
			                                    vm => vm.ColorsViewModel.Configuration.Background);

			// The separator uses the tools panel background, while the y-axis separator uses the
			// axis separator color.
			bindingSet.BindBackgroundToPclColor(SeparatorView,
			                                    vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground);
			bindingSet.BindBackgroundToPclColor(YAxisSeparator,
			                                    vm => vm.ColorsViewModel.Configuration.AxisSeparator);
		}

		private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
		{
			return new AutoScaleController(panelViewModel);
		}

		private static Zoom.ZoomController CreateZoomController(View gridArea, IPanelViewModel panelViewModel)
		{
			var zoomService = Resolver.Instance.Resolve<IZoomService>();
			return new Zoom.ZoomController(gridArea, panelViewModel, zoomService);
		}

		private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IPanelViewModel panelViewModel,
		                                                                                    YAxis yAxis)
		{
			return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
		}

		/// <summary>
		/// The work is synchronous, so the returned task is always already complete. A null view
		/// model creates nothing, and the controller fields keep whatever values they had.
		/// </summary>
		protected override Task CreateControllersIfPossible(IIndicatorPanelViewModel newViewModel)
		{
			if (newViewModel is null)
			{
				return Task.CompletedTask;
			}

			// Each view model gets its own token, which DisposeControllersIfNeeded later cancels.
			_privateCancellationToken = new PrivateCancellationToken();

			var panelContext = newViewModel.PanelContext;

			_scrollController = CreateScrollController(IndicatorPanelGridArea, newViewModel);
			_autoScaleController = CreateAutoScaleController(newViewModel);
			_scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);

			var crosshairPanelControllerFactory = Resolver.Instance.Resolve<ICrosshairPanelControllerFactory>();
			// The crosshair controller comes from a resolved factory, is bound to the panel
			// context and the crosshair tool panel view model, and uses the grid area as its
			// surface; the first argument is passed as false.
			_crosshairPanelController = crosshairPanelControllerFactory
			                            .Create(false,
			                                    panelContext,
			                                    newViewModel.CrosshairToolPanelViewModel,
			                                    IndicatorPanelGridArea);
			_zoomController = CreateZoomController(IndicatorPanelGridArea, newViewModel);

			var drawingsControllerFactory = Resolver.Instance.Resolve<IDrawingsControllerFactory>();
			// Drawings are rendered into the grid area's DrawingsView from the chart context's
			// UI-thread drawing repository, with OnlyVerticalLineFilter.Instance passed as the
			// filter.
			_drawingsController = drawingsControllerFactory.Create(IndicatorPanelGridArea.DrawingsView,
			                                                       IndicatorPanelGridArea,
			                                                       newViewModel.PanelContext,
			                                                       newViewModel.ChartContext.UIThreadDrawingRepository,
			                                                       OnlyVerticalLineFilter.Instance);

			return Task.CompletedTask;
		}

		~IndicatorPanelView()
		{
		}

		protected override void DisposeControllersIfNeeded()
		{
			// The token is cancelled before any controller is disposed. Each null-conditional call
			// skips fields that were never set. Nulling every field means a second call does
			// nothing and a later CreateControllersIfPossible starts from empty.
			_privateCancellationToken?.Cancel();
			_privateCancellationToken = null;

			_scrollController?.Dispose();
			_scrollController = null;

			_scaleToFitOnDoubleTapController?.Dispose();
			_scaleToFitOnDoubleTapController = null;

			_crosshairPanelController?.Dispose();
			_crosshairPanelController = null;

			_autoScaleController?.Dispose();
			_autoScaleController = null;

			_zoomController?.Dispose();
			_zoomController = null;

			_drawingsController?.Dispose();
			_drawingsController = null;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each property calls FindViewById on every access and returns null if the id is absent
		/// from the current view hierarchy.
		/// </summary>
		private IndicatorPanelGridArea IndicatorPanelGridArea => FindViewById<IndicatorPanelGridArea>(Resource.Id.IndicatorPanelGridArea);
		private YAxis YAxis => FindViewById<YAxis>(Resource.Id.YAxis);
		private View YAxisSeparator => FindViewById<View>(Resource.Id.YAxisSeparator);
		private CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.CrosshairToolPanelView);
		private View SeparatorView => FindViewById<View>(Resource.Id.SeparatorView);
	}
}
