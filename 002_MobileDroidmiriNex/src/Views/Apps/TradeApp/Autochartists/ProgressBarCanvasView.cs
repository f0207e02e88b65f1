/*
 * Draws a row of ten equal segments and fills the first Value of them with the selected colour.
 * Segment widths are fractions of the current view width, recomputed on every size change. Setting
 * Value redraws only when it actually changes, and a null Value draws nothing.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
    [Register("mirinex.ProgressBarCanvasView")]
    public class ProgressBarCanvasView : View
    {
        private const int Count = 10;
        /// <summary>
        /// With a width of 1000 px, each segment is 70 px wide and the start of each segment moves
        /// 103 px to the right. The last segment therefore spans 927 to 997 px and always fits
        /// inside the width.
        /// </summary>
        private const float ItemPart = 0.07f;
        private const float SeparatorPart = 0.033f;
        private const int SelectedColorId = Resource.Color.cs_palette_2_130;
        private const int UnselectedColorId = Resource.Color.cs_palette_1_050;

        private int _height;
        private float _itemWidth;
        private float _itemWithSeparatorWidth;
        private int _width;

        /// <summary>
        /// A null value means nothing is drawn, not that every segment is drawn as unselected.
        /// </summary>
        private int? _value;

        public ProgressBarCanvasView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int? Value
        {
            get { return _value; }
            // The setter is marked as used implicitly because it is reached only through binding,
            // not through direct calls.
            [UsedImplicitly]
            set
            {
                if (_value == value)
                    return;

                _value = value;
                // Invalidate schedules OnDraw, and it runs only when the value has changed.
                Invalidate();
            }
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            _width = width;
            _height = height;

            _itemWidth = ItemPart * _width;
            _itemWithSeparatorWidth = (ItemPart + SeparatorPart) * _width;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (!_value.HasValue)
                return;

            for (int i = 0; i < Count; i++)
            {
                float left = _itemWithSeparatorWidth * i;

                var rect = new RectF(left, 0, left + _itemWidth, _height);

                // Segments with index below Value are selected. Value 4 fills segments 0 to 3, a
                // Value of 0 or less fills none, and a Value of 10 or more fills all ten.
                int colorId = i < _value.Value ? SelectedColorId : UnselectedColorId;

                // Paints come from the shared cache keyed by colour id, so no paint object is
                // allocated on each draw.
                Paint paint = PaintCache.Instance.GetImmutableFillPaint(colorId);

                canvas.DrawRect(rect, paint);
            }
        }
    }
}
