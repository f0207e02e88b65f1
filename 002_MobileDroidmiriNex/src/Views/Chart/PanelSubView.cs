/*
 * Base for chart panel subviews that redraw on request from their panel view model. The
 * PanelViewModel setter moves the RedrawRequired and FlingFinished subscriptions from the old
 * model to the new one, and both events call Invalidate. OnDraw skips drawing during a fling
 * unless DrawInFlingMode is set, with no model, or when IsDrawAllowed is false. Otherwise it
 * passes a non-null canvas to DrawOnCanvas.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.TestTools.Performance;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using LoggerFactory=Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Droid.miriNex.Views.Chart;

public abstract class PanelSubView : ViewWithLogs
{
	private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

	private IPanelViewModel _panelViewModel;

	protected abstract bool DrawInFlingMode { get; }

	protected abstract bool IsDrawAllowed { get; }

	protected PanelSubView(Context context, IAttributeSet attrs)
		: base(context, attrs)
	{
	}

	/// <summary>
	/// False when no view model is set.
	/// </summary>
	protected bool IsInFlingMode => PanelViewModel?.ChartContext.FlingEffect.IsInProgress ?? false;

	[MvxSetToNullAfterBinding]
	public IPanelViewModel PanelViewModel
	{
		get => _panelViewModel;
		set
		{
			// Unsubscribing before the swap stops the old model from invalidating this view;
			// assigning null only unsubscribes.
			if (_panelViewModel is not null)
			{
				_panelViewModel.RedrawRequired -= Invalidate;
				_panelViewModel.ChartContext.FlingEffect.FlingFinished -= Invalidate;
			}
			_panelViewModel = value;
			if (_panelViewModel is not null)
			{
				_panelViewModel.RedrawRequired += Invalidate;
				_panelViewModel.ChartContext.FlingEffect.FlingFinished += Invalidate;
			}
		}
	}

	public override void Invalidate()
	{
		using var _ = SystemTrace.Measure();
		base.Invalidate();
	}

	/// <summary>
	/// Sealed so subclasses draw only through DrawOnCanvas, after the checks here.
	/// </summary>
	protected sealed override void OnDraw(Canvas canvas)
	{
		// && binds tighter than ||, so the fling test only blocks drawing when DrawInFlingMode is
		// false. The FlingFinished subscription then triggers the skipped redraw.
		if (IsInFlingMode && !DrawInFlingMode ||
		    PanelViewModel is null ||
		    !IsDrawAllowed)
		{
			return;
		}

		base.OnDraw(canvas);

		if (canvas is null)
		{
			_logger.Error("Canvas is null");
			return;
		}

		DrawOnCanvas(canvas);
	}

	protected abstract void DrawOnCanvas(Canvas canvas);
}
