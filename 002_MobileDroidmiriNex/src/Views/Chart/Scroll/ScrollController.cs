/*
 * Turns touch input on a chart grid area into panning and fling scrolling. ScrollController feeds
 * every Touch event to a GestureDetector backed by ScrollListener. It also handles single-finger
 * drags itself, moving the shared viewport horizontally and the panel's Y transformation
 * vertically from anchors captured when the drag starts. ScrollListener turns qualifying flings
 * into a decelerating animation, run frame by frame through the choreographer. Both report hitting
 * a data edge through the grid area's edge effect, and both must be disposed to detach their
 * handlers.
 */
using Android.Views;
using Common.Domain.MemoryProfiling;
using Common.Domain.Performance;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Java.Lang;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Animations;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.TestTools.Performance;
using Java.Interop;
using Math = System.Math;
using Core.Framework.Extension.Exceptions;
using System.Threading;
using System;
using System.Diagnostics.CodeAnalysis;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{

	public class ScrollController : MemoryTrackingObject, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ScrollController");
		private readonly IChartContext _chartContext;
		private readonly ChartEdgeEffect _edgeEffect;
		private readonly GestureDetector _gestureDetector;
		private readonly IGridArea _gridArea;
		private readonly IPanelContext _panelContext;
		private readonly IPanelViewModel _panelViewModel;
		private readonly ScrollListener _scrollListener;
		private readonly ScrollState _scrollState;
		private readonly IViewPort _viewPort;

		/// <summary>
		/// Anchor state captured at drag start. Each Move applies the total offset since the drag
		/// began to these anchors, rather than adding per-event steps.
		/// </summary>
		private float _initialX;
		private ChartXCoordinate _initialXCoordinate;
		private float _initialY;

		[NotNull]
		private IYTransformation _initialYTransformation;
		/// <summary>
		/// True from the first single-pointer Move until the next Down, Up, Cancel or pointer
		/// change.
		/// </summary>
		private bool _isDragging;

		public ScrollController(
			IGridArea gridArea,
			IPanelViewModel panelViewModel,
			IChoreographer choreographer
			)
		{
			_gridArea = gridArea;
			_panelViewModel = panelViewModel;
			_gridArea.Touch += OnTouch;
			_edgeEffect = _gridArea.EdgeEffect;

			_panelContext = _panelViewModel.PanelContext;
			_chartContext = _panelContext.ChartContext;
			_viewPort = _chartContext.ViewPort;
			_scrollState = _chartContext.ScrollState;

			_scrollListener = new ScrollListener(
				_gridArea,
				panelViewModel,
				choreographer);
			_gestureDetector = new GestureDetector(_gridArea.Context, _scrollListener);
			// Set here so the NotNull field already holds a value before any drag captures it
			// again.
			_initialYTransformation = _panelContext.YTransformation;
		}

		private void OnTouch(object sender, View.TouchEventArgs e)
		{
			using (SystemTrace.Measure())
			{
				// While the chart mode disallows interaction, events reach neither the gesture
				// detector nor the drag handling.
				if (!_chartContext.Mode.Value.IsInteractionAllowed())
					return;

				// The detector sees every event before drag handling, so ScrollListener gets the
				// Down that stops a fling and the events that start one.
				_gestureDetector.OnTouchEvent(e.Event);

				if (e.Event != null)
				{
					switch (e.Event.Action)
					{
						// Any pointer going down or up ends the drag. The next Move then starts a
						// fresh drag with new anchors, so adding or lifting a finger does not jump
						// the chart by the distance from the old anchor.
						case MotionEventActions.Down:
						case MotionEventActions.Up:
						case MotionEventActions.Cancel:
						case MotionEventActions.PointerDown:
						case MotionEventActions.PointerUp:
						case MotionEventActions.Pointer2Down:
						case MotionEventActions.Pointer2Up:
						case MotionEventActions.Pointer3Down:
						case MotionEventActions.Pointer3Up:
							EndDrag();
							_edgeEffect.ReleaseOverScroll();
							break;
						case MotionEventActions.Move:
							// Moves with two or more pointers are ignored here.
							if (e.Event.PointerCount == 1)
							{
								if (!_isDragging)
									StartDrag(e);

								var dx = e.Event.RawX - _initialX;
								var dy = e.Event.RawY - _initialY;

								// NaN offsets are only logged; the move still goes ahead with
								// them.
								if (double.IsNaN(dx) || double.IsNaN(dy))
								{
									_logger.Info($"{e.Event.RawX}, {e.Event.RawY}");
									_logger.DevError("CTXM-10135 x or y is NaN");
								}

								var zoomParameters = _chartContext.ZoomParameters;
								var newXCoordinate = _initialXCoordinate.MoveByPixels(dx, zoomParameters);
								// StayInMinMax coercion can stop the viewport short of the
								// requested coordinate at the data edges.
								_panelViewModel.ChangePosition(newXCoordinate, CoercionMode.StayInMinMax);

								var currentPositionX = _viewPort.XCoordinate;
								// A positive delta means coercion clamped the move, and the excess
								// is shown as overscroll on the side the drag pushes toward. For
								// example, a request 30 px past the data edge while dragging right
								// (dx > 0) gives SetOverScroll(30, Left).
								var delta = newXCoordinate.GetPixelDistance(currentPositionX, zoomParameters);
								if (delta > 0)
								{
									var overScrollSide = dx > 0 ? OverScrollSide.Left : OverScrollSide.Right;
									_edgeEffect.SetOverScroll(delta, overScrollSide);
								}

								// The vertical pan applies the total dy to the Y transformation
								// saved at drag start.
								var newYTransformation = _initialYTransformation.MoveByPixels(dy);
								_panelContext.YTransformation = newYTransformation;

								// Any single-finger drag leaves the panel in manual scale mode.
								_panelViewModel.ScaleMode = ScaleMode.Manual;
							}

							break;
					}
				}
			}
		}

		private void EndDrag()
		{
			_isDragging = false;
			// Clearing ScrollingPanelContext marks that no panel is being dragged any more.
			_scrollState.ScrollingPanelContext = null;
		}

		private void StartDrag([NotNull] View.TouchEventArgs e)
		{
			_isDragging = true;

			if (e.Event != null)
			{
				_initialX = e.Event.RawX;
				_initialY = e.Event.RawY;

				if (double.IsNaN(_initialX) || double.IsNaN(_initialY))
				{
					_logger.Info($"{e.Event.RawX}, {e.Event.RawY}");
					_logger.DevError("CTXM-10135 initial RawX or RawY is NaN");
				}
			}

			_initialXCoordinate = _viewPort.XCoordinate;

			_initialYTransformation = _panelContext.YTransformation;

			// Publishes this panel in the shared ScrollState for the whole length of the drag.
			_scrollState.ScrollingPanelContext = _panelContext;
		}

		/// <summary>
		/// Detaches the touch handler and disposes the listener and detector this controller
		/// created.
		/// </summary>
		public void Dispose()
		{
			_gridArea.Touch -= OnTouch;
			_scrollListener.Dispose();
			_gestureDetector.Dispose();
		}
	}

	/// <summary>
	/// Runs fling scrolling as a velocity animation that decays to zero. Each choreographer frame
	/// moves the viewport by velocity × elapsed time until the animation ends, an edge is hit, or a
	/// touch or mode change stops it.
	/// </summary>
	public class ScrollListener : GestureDetector.SimpleOnGestureListener
	{
		private readonly SharpStopAnimation _valueAnimation;
		[CanBeNull]
		private IChartContext _chartContext;
		[CanBeNull]
		private IChoreographer _choreographer;
		[CanBeNull]
		private CancellationTokenSource _choreographerCancellationTokenSource;
		[CanBeNull]
		private ChartEdgeEffect _edgeEffect;
		private bool _flingInProgress;
		/// <summary>
		/// Time of the last frame that actually moved the viewport, not of the last frame that ran.
		/// </summary>
		private DateTime _lastMovementTime;
		[CanBeNull]
		private IPanelViewModel _panelViewModel;
		[CanBeNull]
		private int? _previousDelta;

		public ScrollListener(IGridArea gridArea, [NotNull] IPanelViewModel panelViewModel, [NotNull] IChoreographer choreographer)
		{
			MemoryMonitorService.Add(this);
			_panelViewModel = panelViewModel;
			_choreographer = choreographer;
			_chartContext = _panelViewModel.PanelContext.ChartContext;
			_valueAnimation = new SharpStopAnimation();
			_edgeEffect = gridArea.EdgeEffect;
			// The matching unsubscribe happens in Dispose.
			_chartContext.Mode.Invalidated += OnChartModeInvalidated;
		}

		private void OnChartModeInvalidated()
		{
			// A fling stops as soon as the chart mode no longer allows interaction.
			if (!IsScrollingAllowed())
				StopFling();
		}

		private bool IsScrollingAllowed()
		{
			return _chartContext!.Mode.Value.IsInteractionAllowed();
		}

		public override bool OnDown(MotionEvent e)
		{
			// A new touch down stops any running fling so the finger takes over.
			StopFling();
			return base.OnDown(e);
		}

		[NotNull]
		private CancellationToken RecreateChoreographerCancellationToken()
		{
			// The previous source goes through CancelAndDispose before a new one is made, so the
			// frames scheduled earlier are tied to a replaced token.
			_choreographerCancellationTokenSource?.CancelAndDispose();
			_choreographerCancellationTokenSource = new CancellationTokenSource();
			return _choreographerCancellationTokenSource.Token;
		}

		private void ScheduleNextAnimationFrame()
		{
			var cancellationToken = RecreateChoreographerCancellationToken();
			_choreographer!.Schedule(OnAnimationFrame, cancellationToken);
		}

		private void StopFling()
		{
			using (SystemTrace.Measure())
			{
				// Only the first call per fling raises FlingFinished; later calls do nothing.
				if (!_flingInProgress)
					return;

				_flingInProgress = false;
				_chartContext!.FlingEffect.RaiseFlingFinished();
			}
		}

		public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			if (e1 == null || e2 == null)
				return base.OnFling(e1, e2, velocityX, velocityY);

			using (SystemTrace.Measure())
			{
				// Both distance and speed are converted to DIU, so the 80 and 300 thresholds are
				// density independent. A fling starts only if all three hold: horizontal travel ≥
				// 80, speed ≥ 300, and the viewport index is not past DefaultStartIndex.
				var distance = Math.Abs(e2.RawX - e1.RawX).ToDiu();
				var velocity = Math.Abs(velocityX).ToDiu();
				var isEnough = distance >= 80;
				var isFastEnough = velocity >= 300;
				var isAfterStart = _chartContext!.ViewPort.XCoordinate.Index > _chartContext.ViewPort.DefaultStartIndex;
				if (isEnough && isFastEnough && !isAfterStart)
				{
					var time = GetAnimationTimeForVelocity(velocityX);
					// Speed eases from velocityX down to 0 over the computed duration.
					_valueAnimation.Start(
						velocityX,
						0,
						TimeSpan.FromMilliseconds(time));
					StartFling(time);
				}

				return base.OnFling(e1, e2, velocityX, velocityY);
			}
		}

		private static int GetAnimationTimeForVelocity(float velocity)
		{
			// Duration grows linearly with speed, capped at 1000 ms. For example, if
			// 500.ToPixels() is 1000, then 600 px/s gives 600 ms and 2500 px/s gives 1000 ms.
			var maxVelocity = 500.ToPixels();
			var velocityAbs = Math.Abs(velocity);
			if (velocityAbs > maxVelocity)
				return 1000;

			return (int)(velocityAbs / maxVelocity * 1000);
		}

		private void StartFling(int flingTimeMilliseconds)
		{
			// Resetting the time here makes the first frame measure from the start of the fling.
			_lastMovementTime = DateTime.UtcNow;
			_flingInProgress = true;
			ScheduleNextAnimationFrame();
			_chartContext!.FlingEffect.RaiseFlingStarted(flingTimeMilliseconds);
		}

		private void OnAnimationFrame()
		{
			using (SystemTrace.Measure())
			{
				// Ends when the fling was stopped elsewhere or the animation has run out.
				if (!_flingInProgress || _valueAnimation.IsFinished())
				{
					StopFling();
					return;
				}

				var currentValue = _valueAnimation.GetCurrentValue();

				var timeFromLastMovementInSeconds = (DateTime.UtcNow - _lastMovementTime).TotalSeconds;
				// The result is truncated toward zero. At 120 px/s, a 5 ms frame gives 0.6 → 0,
				// but a 10 ms gap gives 1.2 → 1.
				var deltaX = (int)(currentValue * timeFromLastMovementInSeconds);
				var absDeltaX = Math.Abs(deltaX);
				var lessValue = _previousDelta.HasValue ? GetLessByAbs(deltaX, _previousDelta.Value) : deltaX;
				// Sub-pixel steps reschedule without moving or resetting _lastMovementTime, so
				// elapsed time accumulates until a whole pixel is reached.
				if (absDeltaX < 1)
				{
					ScheduleNextAnimationFrame();
					return;
				}

				var zoomParameters = _chartContext!.ZoomParameters;
				var newXCoordinate = _chartContext.ViewPort.XCoordinate.MoveByPixels(deltaX, zoomParameters);
				_panelViewModel!.ChangePosition(newXCoordinate, CoercionMode.MoveIndex);
				_lastMovementTime = DateTime.UtcNow;
				_previousDelta = lessValue;

				var currentX = _chartContext.ViewPort.XCoordinate;
				var delta = newXCoordinate.GetPixelDistance(currentX, zoomParameters);
				// If coercion clamped the move, the edge effect absorbs the current velocity and
				// the fling stops.
				if (delta > 0)
				{
					var overScrollSide = deltaX > 0 ? OverScrollSide.Left : OverScrollSide.Right;
					_edgeEffect!.SetAbsorb((int)currentValue, overScrollSide);
					StopFling();
					return;
				}

				ScheduleNextAnimationFrame();
			}
		}

		private static int GetLessByAbs(int firstValue, int secondValue)
		{
			if (Math.Abs(firstValue) < Math.Abs(secondValue))
				return firstValue;

			return secondValue;
		}

		[SuppressMessage("ReSharper", "RedundantAssignment")]
		~ScrollListener()
		{
			// Pairs with MemoryMonitorService.Add in the constructor.
			MemoryMonitorService.Remove();
		}

		#region IDisposable Support

		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose detaches the mode handler and cancels the pending frame;
			// the references are cleared on every path.
			if (disposing)
			{
				_chartContext!.Mode.Invalidated -= OnChartModeInvalidated;
				_choreographerCancellationTokenSource?.CancelAndDispose();
			}

			_edgeEffect = null;
			_chartContext = null;
			_panelViewModel = null;
			_choreographer = null;

			base.Dispose(disposing);
		}

		#endregion
	}
}
