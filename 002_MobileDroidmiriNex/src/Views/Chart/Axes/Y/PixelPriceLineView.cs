/*
 * Draws a horizontal price line that ends in a rounded label box near the right edge. The box
 * shows Title, or else Price formatted to the panel's scale precision. Callers place the line with
 * SetPositionY. OnDraw returns early when that y lies outside the view height or when the price,
 * the text, the background color or the canvas is missing. Layout dimensions are read in
 * OnAttachedToWindow and stay 0 until then.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Common.Domain.Geometry;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
	public class PixelPriceLineView : ViewWithMemoryTracking
	{
		private Color? _backgroundColor;
		private float _cornerRadius;
		private Color? _fontColor;
		private float _labelVerticalPadding;
		private bool _lastIsYPixelVisible;
		private float _leftOffset;
		private LineParameters _lineParameters;

		private IPanelContext _panelContext;
		private double? _price;
		private float _startMargin;
		private string _title;
		private float _yAxisWidth;
		private float _yPixel;

		public PixelPriceLineView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public Color? BackgroundColor
		{
			get => _backgroundColor;

			[UsedImplicitly]
			set
			{
				if (_backgroundColor == value) return;

				_backgroundColor = value;
				Invalidate();
			}
		}

		public Color? FontColor
		{
			get => _fontColor;

			[UsedImplicitly]
			set
			{
				if (_fontColor == value) return;

				_fontColor = value;
				Invalidate();
			}
		}

		public double? Price
		{
			get => _price;
			set
			{
				// OnPriceChanged runs before the invalidate, so subclasses can react to the new
				// price before the next draw.
				if (_price == value) return;

				_price = value;

				OnPriceChanged();
				Invalidate();
			}
		}

		public string Title
		{
			private get => _title;
			set
			{
				if (_title == value) return;

				_title = value;
				Invalidate();
			}
		}

		public Android.Graphics.Color Color
		{
			get => _lineParameters.Color;

			[UsedImplicitly]
			set
			{
				// Color reads and writes only the color inside _lineParameters; the width and the
				// other settings stay as they are.
				if (_lineParameters.Color == value) return;

				_lineParameters.Color = value;
				Invalidate();
			}
		}

		[MvxSetToNullAfterBinding]
		public virtual IPanelContext PanelContext
		{
			get => _panelContext;
			set
			{
				_panelContext = value;
				Invalidate();
			}
		}

		public LineParameters LineParameters
		{
			get => _lineParameters;
			set
			{
				if (_lineParameters.Equals(value)) return;

				_lineParameters = value;
				Invalidate();
			}
		}

		private string GetFormattedPriceOrTitle()
		{
			// A non-null Title always takes precedence over the formatted price.
			if (Title != null) return Title;
			if (!_price.HasValue) return null;
			if (PanelContext == null) return null;

			// A precision of 5 gives the format "f5", so 1.2345678 is shown as "1.23457".
			var formatString = "f" + PanelContext.ScalePrecisionValueSource.Value;
			return _price.Value.ToString(formatString);
		}


		protected virtual void OnPriceChanged() { }

		/// <summary>
		/// The margin does not trigger an invalidate; it takes effect on the next draw.
		/// </summary>
		public void SetStartMargin(float margin)
		{
			_startMargin = margin;
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			_yAxisWidth = Resources?.GetDimension(Resource.Dimension.chart_yaxis_width) ?? 0;
			_leftOffset = Resources?.GetDimension(Resource.Dimension.chart_yaxis_offset) ?? 0;
			_labelVerticalPadding = Resources?.GetDimension(Resource.Dimension.chart_yaxis_verticalmargin) ?? 0;
			_cornerRadius = Resources?.GetDimension(Resource.Dimension.label_background_cornerradius) ?? 0;
		}

		private bool CanDraw(out float yPixel)
		{
			yPixel = _yPixel;
			// The y value comes from SetPositionY. Values from 0 to Height inclusive count as
			// visible.
			if (yPixel < 0 || yPixel > Height) return false;
			return true;
		}

		private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

		protected override void OnDraw(Canvas canvas)
		{
			if (!CanDraw(out var yPixel)) return;

			var formattedPriceOrTitle = GetFormattedPriceOrTitle();
			// Price must be set even when a Title is shown, so a line with only a title is not
			// drawn.
			if (Price == null || formattedPriceOrTitle == null || BackgroundColor == null || canvas == null)
				return;

			using (SystemTrace.Measure(() => "PriceLineView.OnDraw"))
			{
				var textPaintKey = PaintFactory.CreateForText(FontColor ?? _lineParameters.Color);
				var textPaint = PaintCache.Instance.GetImmutablePaint(textPaintKey);
				var stroke = PaintCache.Instance.GetImmutableStrokeRectanglePaint(_lineParameters.Color);
				var background = PaintCache.Instance.GetImmutableFillPaint(BackgroundColor.Value);
				var textBounds = textPaintKey.GetMaxTextBounds(formattedPriceOrTitle, _maxTextBoundsCache);
				// The box is centred vertically on yPixel and sized from the text bounds plus
				// padding.
				var (left, top, right, bottom) = GetRoundingRectangle(yPixel, textBounds);

				// Rounded rectangles are drawn from Lollipop onward; older versions get plain
				// rectangles. The fill is drawn before the stroke so the outline stays on top.
				if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
				{
					canvas.DrawRoundRect(left, top, right, bottom, _cornerRadius, _cornerRadius, background);
				}
				else
				{
					canvas.DrawRect(left, top, right, bottom, background);
				}

				if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
				{
					canvas.DrawRoundRect(left, top, right, bottom, _cornerRadius, _cornerRadius, stroke);
				}
				else
				{
					canvas.DrawRect(left, top, right, bottom, stroke);
				}

				// The line runs from the start margin to the box's left edge. Above Oreo it is a
				// direct DrawLine; otherwise it goes through a Path in DrawLine.
				if (Build.VERSION.SdkInt > BuildVersionCodes.O)
					canvas.DrawLine(_startMargin, yPixel, left, yPixel, _lineParameters.CreateLinePaint());
				else
					DrawLine(canvas, new PixelCoordinates(_startMargin, yPixel), new PixelCoordinates(left, yPixel));

				DrawText(canvas, top, textBounds, textPaint, formattedPriceOrTitle);
				// This marks the line as visible, so moving it off screen later triggers one more
				// invalidate to clear it.
				_lastIsYPixelVisible = true;
			}
		}

		private void DrawText(Canvas canvas, float top, Rect textBounds, Paint textPaint, string formattedPriceOrTitle)
		{
			// The text starts the full left offset past the axis start, while the box starts at
			// half of that offset, so the text sits inside the box.
			var textLeft = Width - _yAxisWidth + _leftOffset;
			var textBottom = top + _labelVerticalPadding + textBounds.Height();

			canvas.DrawText(formattedPriceOrTitle, textLeft, textBottom, textPaint);
		}

		private (float left, float top, float right, float bottom) GetRoundingRectangle(float yPixel, Rect textBounds)
		{
			// Take Width 400, axis width 60, offset 8, padding 4, text 50×12 and yPixel 100. Then
			// left = 344, top = 90, bottom = 110 and right = 406; the text starts at 348 with its
			// baseline at 106.
			var left = Width - _yAxisWidth + _leftOffset / 2;
			var top = yPixel - textBounds.Height() / 2f - _labelVerticalPadding;
			var bottom = top + textBounds.Height() + _labelVerticalPadding * 2;
			var right = left + textBounds.Width() + _leftOffset * 1.5f;

			return (left, top, right, bottom);
		}

		[System.Obsolete("Allocates too much Path instances, workaround for old phones")]
		private void DrawLine(Canvas canvas, PixelCoordinates startPoint, PixelCoordinates endPoint)
		{
			using (var path = new Path())
			{
				path.MoveTo(startPoint);
				path.LineTo(endPoint);
				canvas.DrawPath(path, _lineParameters.CreateLinePaint());
			}
		}

		public void SetPositionY(float yPixel)
		{
			// An exact float comparison skips repeated positions.
			if (_yPixel == yPixel) return;

			_yPixel = yPixel;
			InvalidateIfNeeded(yPixel);
		}

		private void InvalidateIfNeeded(float yPixel)
		{
			var isVisibleNow = yPixel >= 0 && yPixel <= Height;
			// Redraws on every move while the line is visible, and once when it crosses between
			// visible and hidden; positions that stay hidden cause no redraw.
			if (_lastIsYPixelVisible != isVisibleNow || isVisibleNow)
			{
				_lastIsYPixelVisible = isVisibleNow;
				Invalidate();
			}
		}
	}
}
