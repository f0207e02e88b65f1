/*
 * Shows a vertical gradient built from a list of ColorRange entries, with a box marking a
 * normalised Position from 0 (top) to 1 (bottom). Touches inside or beyond the padded area are
 * clamped into that range and written to Position. The Position setter redraws and raises
 * PositionChanged, so a two-way binding can read the value back. Colours and box metrics come from
 * XML attributes at construction. Colors is set from outside, and Draw paints nothing until it
 * holds at least one entry. Every Paint is created per draw and disposed after use.
 */
namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Util;
    using Core.Framework.Extension.Extensions;
    using JetBrains.Annotations;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
    using Paint = Android.Graphics.Paint;
    using View = Android.Views.View;

    [Register("mirinex.ColorScaleView")]
    public class ColorScaleView : View
    {
        private readonly float _boxCornerRadius;
        private readonly float _boxHeight;
        private readonly Color _boxInnerColor;
        private readonly Color _boxOuterColor;
        private readonly float _boxStrokeWidth;
        private IReadOnlyList<ColorRange> _colors;
        /// <summary>
        /// Fraction of AreaHeight; touch input keeps it within 0 to 1, but values set from code are
        /// not clamped.
        /// </summary>
        private double _position;

        public ColorScaleView(Android.Content.Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            using var attributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorScaleView);
            _boxOuterColor = attributes.GetColor(Resource.Styleable.ColorScaleView_boxOuterColor, 0);
            _boxInnerColor = attributes.GetColor(Resource.Styleable.ColorScaleView_boxInnerColor, 0);
            _boxHeight = attributes.GetDimension(Resource.Styleable.ColorScaleView_boxHeight, 0);
            _boxStrokeWidth = attributes.GetDimension(Resource.Styleable.ColorScaleView_boxStrokeWidth, 0);
            _boxCornerRadius = attributes.GetDimension(Resource.Styleable.ColorScaleView_boxCornerRadius, 0);
        }

        [UsedImplicitly]
        public double Position
        {
            get => _position;
            set
            {
                // double.Equals is used so an unchanged value neither redraws nor raises the
                // event; it also treats NaN as equal to NaN.
                if (_position.Equals(value))
                {
                    return;
                }

                _position = value;

                Invalidate();

                PositionChanged.Raise(this);
            }
        }

        public IReadOnlyList<ColorRange> Colors
        {
            get => _colors;
            set
            {
                // Only reference equality is checked, so a new list with the same ranges still
                // redraws.
                if (_colors == value)
                {
                    return;
                }

                _colors = value;

                Invalidate();
            }
        }

        /// <summary>
        /// The Area values describe the content box inside the padding, in view pixels; touch
        /// mapping and drawing share them.
        /// </summary>
        private int AreaBottom => Height - PaddingBottom;

        private int AreaRight => Width - PaddingEnd;

        private int AreaTop => PaddingTop;

        private int AreaLeft => PaddingStart;

        private int AreaHeight => Height - PaddingTop - PaddingBottom;

        [UsedImplicitly]
        public event EventHandler PositionChanged;

        public override void Draw(Canvas canvas)
        {
            // Without ranges no gradient can be built, so neither the scale nor the position box
            // is drawn.
            if (Colors == null || Colors.Count == 0)
            {
                return;
            }

            var left = (float)AreaLeft;
            var top = (float)AreaTop;
            var right = (float)AreaRight;
            var bottom = (float)AreaBottom;

            using (var gradientPaint = CreateGradientPaint(left, top, bottom))
            {
                canvas.DrawRect(left, top, right, bottom, gradientPaint);

                // Top padding 10, AreaHeight 200 and Position 0.25 put the box centre at 60,
                // extending half of _boxHeight above and below it.
                var positionY = (float)(top + AreaHeight * Position);
                float positionTop = positionY - _boxHeight / 2;
                float positionBottom = positionY + _boxHeight / 2;

                using (Paint innerPaint = CreateInnerPaint())
                {
                    canvas.DrawRect(left, positionTop, right, positionBottom, innerPaint);
                }

                using (Paint outlinePaint = CreateOutlinePaint())
                {
                    // The outline rectangle is grown by one stroke width on every side of the
                    // inner box rectangle.
                    canvas.DrawRect(left - _boxStrokeWidth, positionTop - _boxStrokeWidth,
                        right + _boxStrokeWidth, positionBottom + _boxStrokeWidth, outlinePaint);
                }
            }
        }

        private Paint CreateGradientPaint(float left, float top, float bottom)
        {
            var gradientPaint = new Paint();
            gradientPaint.SetStyle(Paint.Style.Fill);

            // One slot holds each range's start colour, plus one more for the last range's end
            // colour, so three ranges give four colours.
            var colors = new int[Colors.Count + 1];

            for (var i = 0; i < Colors.Count; i++)
            {
                colors[i] = Colors[i].StartColor.ToAndroidColor().ToArgb();
            }

            colors[colors.Length - 1] = Colors.Last().EndColor.ToAndroidColor().ToArgb();

            // Start and end share the x coordinate, so the gradient runs top to bottom. With null
            // positions the colours are spread evenly, at 0, 1/3, 2/3 and 1 for four colours.
            var linearGradient = new LinearGradient(left, top, left, bottom, colors, null, Shader.TileMode.Clamp);

            gradientPaint.SetShader(linearGradient);

            return gradientPaint;
        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            // Returning true on Down keeps the gesture with this view so later Move events arrive;
            // Up and Cancel fall through to the base handler.
            if (e.Action == Android.Views.MotionEventActions.Down || e.Action == Android.Views.MotionEventActions.Move)
            {
                var positionY = e.GetY();

                if (positionY < AreaTop)
                {
                    Position = 0;
                }
                else if (positionY > AreaBottom)
                {
                    Position = 1;
                }
                else
                {
                    // With AreaTop 10 and AreaHeight 200, a touch at y 110 gives 100 / 200 = 0.5.
                    Position = (positionY - AreaTop) / AreaHeight;
                }

                return true;
            }

            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Outline and inner paints differ only in colour; both stroke with corners rounded by
        /// CornerPathEffect.
        /// </summary>
        private Paint CreateOutlinePaint()
        {
            var paint = new Paint
            {
                Color = _boxOuterColor,
                StrokeWidth = _boxStrokeWidth,
                AntiAlias = true,
                Dither = true
            };
            paint.SetPathEffect(new CornerPathEffect(_boxCornerRadius));
            paint.SetStyle(Paint.Style.Stroke);

            return paint;
        }

        private Paint CreateInnerPaint()
        {
            var paint = new Paint
            {
                Color = _boxInnerColor,
                StrokeWidth = _boxStrokeWidth,
                AntiAlias = true,
                Dither = true
            };
            paint.SetPathEffect(new CornerPathEffect(_boxCornerRadius));
            paint.SetStyle(Paint.Style.Stroke);

            return paint;
        }
    }
}
