/*
 * Handles two-finger pinch zoom on a chart grid area. ZoomController passes multi-touch events to
 * a ScaleGestureDetector and returns the chart to default mode when a pinch ends. At scale begin,
 * ZoomListener saves the zoom parameters, the Y transformation, and the index and price under the
 * pinch focus. On each scale step it applies cumulative X and Y factors to those saved values,
 * then shifts the chart so the original index and price stay under the fingers. At scale end the
 * zoom is snapped to pixels.
 */
using Android.Views;
using Common.Domain.MemoryProfiling;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using MvvmCross.Logging;
using System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{

	public class ZoomController : MemoryTrackingObject, IDisposable
	{
		/// <remarks>
		/// Do not store this reference.
		/// ChartContext can change during the lifetime of this instance.
		/// </remarks>
		private readonly IChartContext _chartContext;

		private readonly View _gridArea;

		/// <remarks>
		/// Do not store this reference.
		/// ViewModel can change during the lifetime of this instance.
		/// </remarks>
		private readonly IPanelViewModel _panelViewModel;
		private readonly ScaleGestureDetector _scaleGestureDetector;

		/// <summary>
		/// Set while multi-touch events arrive, so a later single-pointer Up or Cancel knows a
		/// pinch was under way.
		/// </summary>
		private bool _isPinching;

		public ZoomController(View gridArea, IPanelViewModel panelViewModel, IZoomService zoomService)
		{
			_gridArea = gridArea;
			_panelViewModel = panelViewModel;
			_chartContext = _panelViewModel.ChartContext;

			var zoomListener = new ZoomListener(_panelViewModel, zoomService);
			_scaleGestureDetector = new ScaleGestureDetector(_gridArea.Context, zoomListener);
			_gridArea.Touch += OnTouch;
		}

		private void OnTouch(object sender, View.TouchEventArgs e)
		{
			if (e.Event == null)
				return;

			// To be zoom gesture - multi-touch needed.
			if (e.Event.PointerCount < 2)
			{
				if (_isPinching && (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel))
				{
					_isPinching = false;
					_chartContext.Mode.SetValue(ChartMode.Default);
				}
				return;
			}

			// The interaction check applies only to multi-touch events, so ending a pinch resets
			// the mode regardless of it.
			if (!_chartContext.Mode.Value.IsInteractionAllowed())
				return;

			_panelViewModel.ScaleMode = ScaleMode.Manual;
			_isPinching = true;
			_scaleGestureDetector.OnTouchEvent(e.Event);

			var action = e.Event.Action;
			// An Up or Cancel that still reports two or more pointers also ends the pinch.
			if (action == MotionEventActions.Up || action == MotionEventActions.Cancel)
			{
				_isPinching = false;
				_chartContext.Mode.SetValue(ChartMode.Default);
			}
		}

		public void Dispose()
		{
			// Only the touch subscription is removed here.
			_gridArea.Touch -= OnTouch;
		}
	}

	internal class ZoomListener : ScaleGestureDetector.SimpleOnScaleGestureListener
	{
		/// <remarks>
		/// Do not store this reference.
		/// ChartContext can change during the lifetime of this instance.
		/// </remarks>
		private readonly IChartContext _chartContext;

		private readonly IPanelContext _panelContext;

		/// <remarks>
		/// Do not store this reference.
		/// ViewModel can change during the lifetime of this instance.
		/// </remarks>
		private readonly IPanelViewModel _panelViewModel;

		private readonly IZoomService _zoomService;

		private double _initialFocusIndex;
		private double _initialFocusPrice;

		[NotNull]
		private IYTransformation _initialYTransformation;
		private IZoomParameters _initialZoomParameters;
		private float _previousFocusX;

		private float _totalScaleFactorX;

		private float _totalScaleFactorY;

		public ZoomListener(IPanelViewModel panelViewModel, IZoomService zoomService)
		{
			MemoryMonitorService.Add(this);
			_panelViewModel = panelViewModel;
			_zoomService = zoomService;
			_panelContext = panelViewModel.PanelContext;
			_chartContext = _panelContext.ChartContext;
			_initialYTransformation = _panelContext.YTransformation;
		}

		public override bool OnScaleBegin(ScaleGestureDetector detector)
		{
			if (detector != null)
			{
				var dateTimeTransformation = _chartContext.DateTimeTransformation;
				var dateTimeTransformationCalculator = _chartContext.DateTimeTransformationCalculator;
				var yTransformation = _panelContext.YTransformation;
				// The index and price under the focus at scale begin become the targets that the
				// centring steps restore.
				_initialFocusIndex = dateTimeTransformationCalculator.GetIndexByPixel(dateTimeTransformation, detector.FocusX);
				_initialZoomParameters = _chartContext.ZoomParameters;
				_initialFocusPrice = _panelContext.YTransformation.GetPriceByPixel(detector.FocusY);
				_initialYTransformation = yTransformation;
				// Totals restart at 1, so each gesture begins from the saved state unchanged.
				_totalScaleFactorX = 1f;
				_totalScaleFactorY = 1f;
			}

			return base.OnScaleBegin(detector);
		}

		public override bool OnScale(ScaleGestureDetector detector)
		{
			if (detector != null)
			{
				var scaleFactorX = GetScaleFactor(detector.CurrentSpanX, detector.PreviousSpanX);
				var scaleFactorY = GetScaleFactor(detector.CurrentSpanY, detector.PreviousSpanY);
				// Per-event factors multiply into the totals, which are always applied to the
				// saved state. For example, steps of 1.1 then 1.2 apply 1.32 to the initial zoom
				// parameters.
				_totalScaleFactorX *= scaleFactorX;
				_totalScaleFactorY *= scaleFactorY;
				ScaleByX(_totalScaleFactorX);
				ScaleByY(_totalScaleFactorY);
				// Centring runs after scaling because it reads the transformations that the
				// scaling has just produced.
				CenterInitialIndex(detector.FocusX);
				CenterInitialPrice(detector.FocusY);
				// Kept for OnScaleEnd, which re-centres at the last focus seen here.
				_previousFocusX = detector.FocusX;
			}

			// Returning true tells ScaleGestureDetector the event was consumed, so the next
			// previous span is measured from this event.
			return true;
		}

		private static float GetScaleFactor(float currentSpanPixels, float previousSpanPixels)
		{
			// With no previous span there is nothing to compare against, so the factor is neutral.
			if (previousSpanPixels <= 0)
				return 1;

			// Spans are floored at 100 DIU. For example, 200 against 100 gives 2, while 50 against
			// 80 both become 100 and give 1, so fingers very close together cause no large jumps.
			var currentSpan = global::Java.Lang.Math.Max(currentSpanPixels.ToDiu(), 100d);
			var previousSpan = global::Java.Lang.Math.Max(previousSpanPixels.ToDiu(), 100d);
			return (currentSpan / previousSpan).ToFloat();
		}

		private void ScaleByY(double scaleFactor)
		{
			_panelContext.YTransformation = _initialYTransformation.Scale(scaleFactor);
		}

		private void ScaleByX(double scaleFactor)
		{
			_chartContext.ZoomParameters = _zoomService.Scale(_initialZoomParameters, scaleFactor);
		}

		/// <summary>
		/// Centers index at the original focus point
		/// </summary>
		/// <param name="focusX"></param>
		private void CenterInitialIndex(float focusX)
		{
			var dateTimeTransformation = _chartContext.DateTimeTransformation;
			var dateTimeTransformationCalculator = _chartContext.DateTimeTransformationCalculator;
			// The index now under the focus, minus the original one, is converted to a pixel
			// distance and the view is moved by it.
			var indexDelta = dateTimeTransformationCalculator.GetIndexByPixel(dateTimeTransformation, focusX) - _initialFocusIndex;
			var pixelDelta = dateTimeTransformationCalculator.GetPixelDistanceFromIndexDistance(dateTimeTransformation, indexDelta);
			_panelViewModel.MoveByXPixels(pixelDelta, CoercionMode.StayInMinMax);
		}

		/// <summary>
		/// Centers price at the original focus point
		/// </summary>
		/// <param name="focusY"></param>
		private void CenterInitialPrice(float focusY)
		{
			var focusPrice = _panelContext.YTransformation.GetPriceByPixel(focusY);
			// The difference between the original price and the price now under the focus is the
			// shift that puts the original price back under the fingers.
			var priceDelta = _initialFocusPrice - focusPrice;
			_panelContext.MoveByPrice(priceDelta);
		}

		public override void OnScaleEnd(ScaleGestureDetector detector)
		{
			// Snapping can change the zoom slightly, so the original index is re-centred
			// afterwards at the last focus position.
			_chartContext.ZoomParameters = _zoomService.SnapToPixels(_chartContext.ZoomParameters);
			CenterInitialIndex(_previousFocusX);
			base.OnScaleEnd(detector);
		}

		~ZoomListener()
		{
			MemoryMonitorService.Remove();
		}
	}
}
