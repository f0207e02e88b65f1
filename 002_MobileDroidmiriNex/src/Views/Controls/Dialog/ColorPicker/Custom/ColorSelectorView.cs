/*
 * Draws a draggable circle over a padded area and stores its place as CirclePosition, a Point
 * whose X and Y are fractions from 0 to 1 of the area's width and height. Touches are clamped into
 * the area, written to CirclePosition, and announced through CirclePositionChanged for a two-way
 * binding. The circle is filled with CurrentColor, which is set from outside. The
 * _needsColorRefresh flag ties the two together: a touch sets it, the position setter then skips
 * its redraw, and the next CurrentColor assignment clears it and redraws. That way the moved
 * circle appears together with its new fill.
 */
namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    using System;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Util;
    using Core.Framework.Extension.Chart;
    using Core.Framework.Extension.System;
    using JetBrains.Annotations;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Services.Cache;
    using global::MvvmCross.Platform.Core;
    using Color = Core.Framework.Extension.System.Color;
    using Paint = Android.Graphics.Paint;
    using Point = Core.Framework.Extension.Chart.Point;
    using View = Android.Views.View;

    [Register("mirinex.ColorSelectorView")]
    public sealed class ColorSelectorView : View
    {
        private readonly Android.Graphics.Color _circleInnerColor;
        private readonly Android.Graphics.Color _circleOuterColor;
        private readonly float _circleRadius;
        private readonly float _circleStrokeWidth;
        private Point _circlePosition;
        private Color _currentColor;
        /// <summary>
        /// True between a touch that moved the circle and the next CurrentColor assignment; while
        /// it is set, CirclePosition changes do not invalidate.
        /// </summary>
        private bool _needsColorRefresh;

        public ColorSelectorView(Android.Content.Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            using var attributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorSelectorView);
            _circleOuterColor = attributes.GetColor(Resource.Styleable.ColorSelectorView_circleOuterColor, 0);
            _circleInnerColor = attributes.GetColor(Resource.Styleable.ColorSelectorView_circleInnerColor, 0);
            _circleRadius = attributes.GetDimension(Resource.Styleable.ColorSelectorView_circleRadius, 0);
            _circleStrokeWidth = attributes.GetDimension(Resource.Styleable.ColorSelectorView_circleStrokeWidth, 0);
        }

        public Color CurrentColor
        {
            get => _currentColor;
            [UsedImplicitly]
            set
            {
                if (_currentColor == value)
                {
                    // An identical colour still redraws once when a touch is pending, because the
                    // position has moved even though the colour has not.
                    if (_needsColorRefresh)
                    {
                        _needsColorRefresh = false;
                        Invalidate();
                    }

                    return;
                }

                _currentColor = value;
                _needsColorRefresh = false;

                Invalidate();
            }
        }

        public Point CirclePosition
        {
            get => _circlePosition;
            set
            {
                if (_circlePosition.Equals(value))
                {
                    return;
                }

                _circlePosition = value;

                // Positions set from code, with the flag clear, redraw at once; touch-driven ones
                // wait for the next CurrentColor assignment.
                if (!_needsColorRefresh)
                {
                    Invalidate();
                }

                CirclePositionChanged.Raise(this);
            }
        }

        private int AreaBottom => Height - PaddingBottom;

        private int AreaRight => Width - PaddingEnd;

        private int AreaTop => PaddingTop;

        private int AreaLeft => PaddingStart;

        private int AreaWidth => Width - PaddingStart - PaddingEnd;

        private int AreaHeight => Height - PaddingTop - PaddingBottom;

        [UsedImplicitly]
        public event EventHandler CirclePositionChanged;

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            var areaLeft = (float)AreaLeft;
            var areaTop = (float)AreaTop;

            // AreaLeft 8, AreaWidth 300 and X 0.5 give centreX 158.
            var centerX = (float)(areaLeft + AreaWidth * CirclePosition.X);
            var centerY = (float)(areaTop + AreaHeight * CirclePosition.Y);

            Paint fillCirclePaint = CreateFillCirclePaint();
            // Three concentric circles are drawn: with radius 20 and stroke 4, the fill reaches
            // 14, the inner ring is stroked at 16 and the outer ring at 20.
            canvas.DrawCircle(centerX, centerY, _circleRadius - _circleStrokeWidth * 1.5f, fillCirclePaint);

            Paint innerCirclePaint = CreateInnerCirclePaint();
            canvas.DrawCircle(centerX, centerY, _circleRadius - _circleStrokeWidth * 1f, innerCirclePaint);

            Paint outlineCirclePaint = CreateOutlineCirclePaint();
            canvas.DrawCircle(centerX, centerY, _circleRadius, outlineCirclePaint);
        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            // Returning true for Down keeps Move events of the same gesture coming to this view.
            if (e.Action == Android.Views.MotionEventActions.Down || e.Action == Android.Views.MotionEventActions.Move)
            {
                var positionX = e.GetX();
                var positionY = e.GetY();

                double x;

                if (positionX < AreaLeft)
                {
                    x = 0;
                }
                else if (positionX > AreaRight)
                {
                    x = 1;
                }
                else
                {
                    // Float division, so a touch 150 px right of AreaLeft in a 300 px area gives
                    // 0.5.
                    x = (positionX - AreaLeft) / AreaWidth;
                }

                double y;

                if (positionY < AreaTop)
                {
                    y = 0;
                }
                else if (positionY > AreaBottom)
                {
                    y = 1;
                }
                else
                {
                    y = (positionY - AreaTop) / AreaHeight;
                }

                var position = new Point(x, y);

                // The flag is set only for a real move, and before the property assignment,
                // because the setter reads it to decide whether to redraw.
                if (!Equals(CirclePosition, position))
                {
                    _needsColorRefresh = true;
                    CirclePosition = position;
                }

                return true;
            }

            return base.OnTouchEvent(e);
        }

        private Paint CreateOutlineCirclePaint()
        {
            // Ring paints come from PaintCache, keyed by colour and stroke width, and are not
            // disposed here.
            var key = new Mobile.Views.Canvas.PaintKey(_circleOuterColor.ToPclColor(), _circleStrokeWidth);

            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private Paint CreateInnerCirclePaint()
        {
            var key = new Mobile.Views.Canvas.PaintKey(_circleInnerColor.ToPclColor(), _circleStrokeWidth);

            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private Paint CreateFillCirclePaint()
        {
            // Keyed on CurrentColor, so every new colour fetches its own cached fill paint.
            var key = new Mobile.Views.Canvas.PaintKey(CurrentColor, _circleStrokeWidth, Mobile.Views.Canvas.FillType.Fill);

            return PaintCache.Instance.GetImmutablePaint(key);
        }
    }
}
