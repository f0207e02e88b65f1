/*
 * Draws a row of small filled circles as a page indicator, one per DotsCount, with the dot at
 * ActiveDotIndex in a darker colour. DotsCount changes resize the view through its
 * LayoutParameters and redraw it; ActiveDotIndex changes only redraw it.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.DotsIndicatorControl")]
    public class DotsIndicatorControl : FrameLayout
    {
        /// <summary>
        /// Black at alpha 222 for the active dot and alpha 31 for the others.
        /// </summary>
        private static readonly Color _activeDotColor = new Color(0, 0, 0, 222);
        private static readonly Color _inactiveDotColor = new Color(0, 0, 0, 31);
        private const int DotRadiusInDiu = 2;
        private const int SpaceBetweenDotsInDiu = 8;

        private int _activeDotIndex;
        private int _dotsCount = 1;

        public DotsIndicatorControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// An index of DotsCount or more is accepted; then no dot matches it and all dots are drawn
        /// inactive.
        /// </summary>
        public int ActiveDotIndex
        {
            get => _activeDotIndex;
            set
            {
                if (_activeDotIndex == value)
                    return;

                // Negative values throw, but a value equal to the current one returns first
                // without any check.
                if (value < 0)
                    throw new ArgumentException("ActiveDotIndex must be above zero or equal");

                _activeDotIndex = value;
                Invalidate();
            }
        }

        public int DotsCount
        {
            get => _dotsCount;
            set
            {
                if (_dotsCount == value)
                    return;

                if (value < 0)
                    throw new ArgumentException("DotsCount must be above zero or equal");

                _dotsCount = value;
                RecalculateViewSize();
                Invalidate();
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // FrameLayout is a ViewGroup, and ViewGroups skip OnDraw unless will-not-draw is
            // cleared.
            SetWillNotDraw(false);
            RecalculateViewSize();
            Invalidate();
        }

        private void RecalculateViewSize()
        {
            var dotRadius = DotRadiusInDiu.ToPixels().Round().ToInt();
            var spaceBetweenDots = SpaceBetweenDotsInDiu.ToPixels().Round().ToInt();
            // Width is n diameters plus n-1 gaps. For example, with a 2 px radius and 8 px
            // spacing, 3 dots give 2*2*3 + 8*2 = 28 px wide and 4 px high.
            LayoutParameters.Width = 2 * dotRadius * DotsCount + spaceBetweenDots * (DotsCount - 1);
            LayoutParameters.Height = 2 * dotRadius;

            RequestLayout();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            var dotRadius = DotRadiusInDiu.ToPixels().Round().ToInt();
            var spaceBetweenDots = SpaceBetweenDotsInDiu.ToPixels().Round().ToInt();
            // Despite its name, this is the step from one dot's centre to the next: one diameter
            // plus one gap.
            var dotDiameter = 2 * dotRadius + spaceBetweenDots;

            for (var i = 0; i < _dotsCount; i++)
            {
                // With a 2 px radius and 8 px spacing the step is 12, so dot 2 is centred at 12*2
                // + 2 = 26, and its right edge is 28, the computed width.
                var cx = dotDiameter * i + dotRadius;
                var cy = dotRadius;
                var paint = (i == ActiveDotIndex) ? PaintCache.Instance.GetImmutableFillPaint(_activeDotColor) : PaintCache.Instance.GetImmutableFillPaint(_inactiveDotColor);
                canvas.DrawCircle(cx, cy, dotRadius, paint);
            }
        }
    }
}
