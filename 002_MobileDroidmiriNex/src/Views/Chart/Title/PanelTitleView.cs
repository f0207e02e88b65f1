/*
 * Draws one chart panel title line: the title in the header colour, then each visible value in its
 * own colour, separated by commas. It subscribes at construction to the title view model, its
 * colours and each value, redraws on any property change, and drops those subscriptions when
 * detached. OnMeasure takes the full available width and a height of one and a half times the text
 * height. Draw advances an x offset by the measured width of each piece of text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Title
{
	public class PanelTitleView : ViewWithMemoryTracking
	{
		public PanelTitleView(Context context, IPanelTitleViewModel panelTitleViewModel)
			: base(context)
		{
			// The text size is read once, and every paint built later uses it.
			_textSize = Resources.GetDimension(Resource.Dimension.chart_panel_title_textSize);
			_panelTitleViewModel = panelTitleViewModel;
			SubscribeToViewModel();
		}

		private (PaintKey paintKey, Paint paint) GetHeaderPaint()
		{
			// The header colour is re-read from the configuration on each call, so a colour change
			// shows after the redraw it triggers.
			var paintKey = PaintFactory.CreateForText(_panelTitleViewModel.ColorsViewModel.Configuration.PanelTitleForeground.ToAndroidColor(), _textSize);
			return (paintKey, PaintCache.Instance.GetImmutablePaint(paintKey));
		}

		private (PaintKey paintKey, Paint paint) GetValuePaint(Color color)
		{
			var paintKey = PaintFactory.CreateForText(color, _textSize);
			return (paintKey, PaintCache.Instance.GetImmutablePaint(paintKey));
		}

		private void SubscribeToViewModel()
		{
			_panelTitleViewModel.PropertyChanged += OnViewModelPropertyChanged;
			_panelTitleViewModel.ColorsViewModel.PropertyChanged += OnViewModelPropertyChanged;
			// Changes to each value, such as its display text or visibility, trigger a redraw too.
			foreach (var panelValueViewModel in _panelTitleViewModel.Values)
			{
				panelValueViewModel.PropertyChanged += OnViewModelPropertyChanged;
			}
		}

		private void UnsubscribeFromViewModel()
		{
			_panelTitleViewModel.PropertyChanged -= OnViewModelPropertyChanged;
			_panelTitleViewModel.ColorsViewModel.PropertyChanged -= OnViewModelPropertyChanged;
			foreach (var panelValueViewModel in _panelTitleViewModel.Values)
			{
				panelValueViewModel.PropertyChanged -= OnViewModelPropertyChanged;
			}
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var measuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
			var text = GetFullText();
			var (headerPaintKey, headerPaint) = GetHeaderPaint();
			// Height is 1.5 times the bound height of the full text; for example, 20 px of text
			// gives a 30 px tall view. The checked cast throws on overflow.
			var measuredHeight = checked((int)(headerPaintKey.GetTextBounds(text, _textBoundsCache).Height() * 1.5));
			SetMeasuredDimension(measuredWidth, measuredHeight);
		}

		private string GetFullText()
		{
			// Values are filtered by IsVisible and joined with ", " after the title and one space.
			var visibleValues = _panelTitleViewModel.Values.Where(v => v.IsVisible);
			return _panelTitleViewModel.Title + " " + string.Join(SeparatorText, visibleValues.Select(v => v.DisplayValue));
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Invalidate();
		}

		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			UnsubscribeFromViewModel();
		}

		public override void Draw(Canvas canvas)
		{
			var (headerPaintKey, headerPaint) = GetHeaderPaint();

			// The title is measured with "_" appended so the width includes a gap after the title;
			// values start at that width.
			var headerTextWithIndentBounds = headerPaintKey.GetTextBounds(_panelTitleViewModel.Title + SpaceThatIsNotIgnoredByGetTextBounds, _textBoundsCache);
			// The height of the whole line is used as the text baseline y.
			var textHeight = headerPaintKey.GetTextBounds(GetFullText(), _textBoundsCache).Height();
			var offset = headerTextWithIndentBounds.Width();
			canvas.DrawText(_panelTitleViewModel.Title, 0, textHeight, headerPaint);

			var hasPreviousItem = false;
			(PaintKey paintKey, Paint paint)? lastPaintKey = default;
			foreach (var valueViewModel in _panelTitleViewModel.Values)
			{
				// Empty or hidden values are skipped and get no separator.
				if (string.IsNullOrEmpty(valueViewModel.DisplayValue) || !valueViewModel.IsVisible)
				{
					continue;
				}

				if (hasPreviousItem)
				{
					// The separator is drawn in the previous value's paint. Its width is measured
					// as ",_" so the trailing space is counted.
					canvas.DrawText(SeparatorText, offset, textHeight, lastPaintKey.Value.paint);
					offset = checked(offset + lastPaintKey.Value.paintKey.GetTextBounds(SeparatorTextForMeasure, _textBoundsCache).Width());
				}

				var valueBackgroundColor = valueViewModel.Color.ToAndroidColor();
				var (paintKey, valuePaint) = GetValuePaint(valueBackgroundColor);
				canvas.DrawText(valueViewModel.DisplayValue, offset, textHeight, valuePaint);
				offset = checked(offset + paintKey.GetTextBounds(valueViewModel.DisplayValue, _textBoundsCache).Width());
				hasPreviousItem = true;
				lastPaintKey = (paintKey, valuePaint);
			}
		}

		private const string SeparatorText = ", ";
		private const string SpaceThatIsNotIgnoredByGetTextBounds = "_";
		private const string SeparatorTextForMeasure = ",_";
		/// <summary>
		/// Cache handed to every GetTextBounds call, keyed by string and paint, and reused across
		/// the measure and draw passes.
		/// </summary>
		private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
		private readonly IPanelTitleViewModel _panelTitleViewModel;
		private readonly float _textSize;
	}
}
