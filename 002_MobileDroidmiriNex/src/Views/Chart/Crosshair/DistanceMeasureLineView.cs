/*
 * Draws a dashed straight line from the primary crosshair point to the measure crosshair point on
 * one chart panel. Setting PanelContext moves event subscriptions from the old context to the new
 * one. Price-scale changes arrive through OnYTransformationChanged, and updates of either
 * crosshair call Invalidate directly. OnDraw maps each crosshair's bar index to an x pixel and its
 * price to a y pixel, then strokes the segment between them.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.Chart.Crosshair;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
	[Register("ctrader.DistanceMeasureLineView")]
	public class DistanceMeasureLineView : ViewWithMemoryTracking, IPriceTransformationChangedListener
	{
		/// <summary>
		/// Dash pattern passed with the colour when OnDraw takes its stroke paint from PaintCache.
		/// </summary>
		private readonly LineType _lineType = LineType.Dash(6.0f);
		private Color _color;
		private IPanelContext _panelContext;

		public DistanceMeasureLineView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		/// <summary>
		/// Unsubscribe runs before the field is replaced so the handlers come off the old context.
		/// Assigning null only detaches, because Subscribe ignores null. Invalidate then clears the
		/// line, since OnDraw returns early without a context.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IPanelContext PanelContext
		{
			get => _panelContext;

			[UsedImplicitly]
			set
			{
				Unsubscribe(_panelContext);
				_panelContext = value;
				Subscribe(_panelContext);
				Invalidate();
			}
		}

		public Color Color
		{
			get => _color;

			[UsedImplicitly]
			set
			{
				// An equal colour returns early, so a repeated binding value causes no redraw.
				if (_color == value)
				{
					return;
				}

				_color = value;
				Invalidate();
			}
		}

		public void OnYTransformationChanged()
		{
			Invalidate();
		}

		private void Unsubscribe(IPanelContext panelContext)
		{
			if (panelContext == null)
			{
				return;
			}

			panelContext.PriceTransformationChangedEvent.RemoveListener(this);
			var crosshairToolModel = panelContext.ChartContext.CrosshairToolModel;
			// Removing the Invalidate method group matches the delegates added in Subscribe,
			// because both target this instance.
			crosshairToolModel.Prime.Updated -= Invalidate;
			crosshairToolModel.Measure.Updated -= Invalidate;
		}

		private void Subscribe(IPanelContext panelContext)
		{
			if (panelContext == null)
			{
				return;
			}

			panelContext.PriceTransformationChangedEvent.AddListener(this, true);
			var crosshairToolModel = panelContext.ChartContext.CrosshairToolModel;
			crosshairToolModel.Prime.Updated += Invalidate;
			crosshairToolModel.Measure.Updated += Invalidate;
		}

		protected override void OnDraw(Canvas canvas)
		{
			if (canvas == null || PanelContext == null)
			{
				return;
			}

			var yTransformation = PanelContext.YTransformation;
			var dateTimeTransformation = PanelContext.ChartContext.DateTimeTransformation;
			var dateTimeTransformationCalculator = PanelContext.ChartContext.DateTimeTransformationCalculator;
			var crosshairToolModel = PanelContext.ChartContext.CrosshairToolModel;

			// Nothing is drawn unless both crosshairs are active, for example before a measure
			// point has been placed.
			if (!crosshairToolModel.Prime.IsActive || !crosshairToolModel.Measure.IsActive)
			{
				return;
			}

			var primeCrosshair = crosshairToolModel.Prime;
			var measureCrosshair = crosshairToolModel.Measure;
			// Both points must belong to this panel, because y is computed with this panel's
			// YTransformation; otherwise no line is drawn here.
			if (measureCrosshair.PanelId != PanelContext.PanelId || primeCrosshair.PanelId != PanelContext.PanelId)
			{
				return;
			}

			var primeX = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, primeCrosshair.XIndex);
			var measureX = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, measureCrosshair.XIndex);
			var primeY = yTransformation.GetPixelByPrice(primeCrosshair.Price);
			var measureY = yTransformation.GetPixelByPrice(measureCrosshair.Price);
			// The Paint is taken from PaintCache rather than created on each draw.
			var paint = PaintCache.Instance.GetImmutableStrokePaint(Color, _lineType);
			// The Path is disposed right after drawing, which releases its native object.
			using (var path = new Path())
			{
				path.MoveTo((float)primeX, (float)primeY);
				path.LineTo((float)measureX, (float)measureY);
				canvas.DrawPath(path, paint);
			}
		}
	}
}
