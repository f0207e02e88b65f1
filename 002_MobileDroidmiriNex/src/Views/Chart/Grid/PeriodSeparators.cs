/*
 * Draws vertical period-separator lines across the full height of the panel for the visible time
 * range. It takes the visible start and end dates from the chart's date-time calculator. It then
 * asks PeriodSeparatorCalculationService for separator times, given the bar open times, the
 * selected period and the user's time offset, and maps each time to an x pixel. Setting the period
 * or the stroke colour invalidates the view so it redraws with the new values.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.ChartFrames;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
	[Register("ctrader.PeriodSeparators")]
	public sealed class PeriodSeparators : PanelSubView
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PeriodSeparators");
		private ChartFramePeriod _chartFramePeriod;
		/// <summary>
		/// Makes sure the diagnostics for an oversized separator count are written only once per
		/// instance; nothing shown ever resets it.
		/// </summary>
		private bool _isDrawingErrorLogged;
		private Color _stroke;

		public PeriodSeparators(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override bool DrawInFlingMode => false;

		protected override bool IsDrawAllowed
		{
			get
			{
				var dateTimeTransformation = PanelViewModel?.ChartContext.DateTimeTransformation;
				var dataManager = PanelViewModel?.ChartContext.UIThreadDataManager;
				// Drawing is skipped when there is no date-time transformation, no data manager,
				// or no bars loaded at all.
				return dateTimeTransformation != null
					&& dataManager != null
					&& dataManager.RecordCount > 0;
			}
		}

		public ChartFramePeriod ChartFramePeriod
		{
			get { return _chartFramePeriod; }
			set
			{
				_chartFramePeriod = value;
				Invalidate();
			}
		}

		public Color Stroke
		{
			get { return _stroke; }
			set
			{
				_stroke = value;
				Invalidate();
			}
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			using (SystemTrace.Measure())
			{
				if (PanelViewModel == null)
					return;

				var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
				var sourceDataManager = PanelViewModel.ChartContext.UIThreadDataManager;
				var paint = PaintCache.Instance.GetImmutableStrokePaint(Stroke);

				// Draw end of period lines
				var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
				var first = dateTimeTransformationCalculator.StartDate(dateTimeTransformation);
				var last = dateTimeTransformationCalculator.EndDate(dateTimeTransformation);
				// ToArray materialises the separator times once, so the count check and the
				// drawing loop both work on the same set.
				var dates = PeriodSeparatorCalculationService.GetPeriodSeparatorTimes(
					first,
					last,
					sourceDataManager.OpenTime.Select(x => x.DateTime),
					ChartFramePeriod,
					dateTimeTransformationCalculator.UserTimeOffset()).ToArray();

				// Above 5000 separator times nothing is drawn for this frame, because drawing that
				// many lines could block the UI thread. The range, open-time and offset details
				// are logged on the first occurrence only.
				if (dates.Length > 5000)
				{
					if (!_isDrawingErrorLogged)
					{
						_isDrawingErrorLogged = true;
						_logger.Info($"Attempt to draw {dates.Length} separators. " +
							$"Start date:{first}. " +
							$"End date:{last}. " +
							$"Open time count:{sourceDataManager.OpenTime.Count}. " +
							$"Open time first:{sourceDataManager.OpenTime.FirstOrDefault().DateTime} " +
							$"Open time first:{sourceDataManager.OpenTime.LastOrDefault().DateTime} " +
							$"Offset:{dateTimeTransformationCalculator.UserTimeOffset()}");
						_logger.DevError("Attempt to draw a lot of separators. This operation can block UI thread");
					}
					return;
				}

				var xs = dates.Select(time => dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, time));
				foreach (var xDouble in xs)
				{
					// Pixel positions are truncated to whole pixels, so 120.9 draws at x = 120.
					var x = (int)xDouble;
					canvas.DrawLine(x, 0, x, Height, paint);
				}
			}
		}
	}
}
