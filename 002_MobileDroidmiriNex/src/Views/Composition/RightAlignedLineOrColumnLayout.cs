/*
 * Arranges visible children in rows that fill from the right edge toward the left, and wraps to a
 * new row when the next child would cross the left padding. OnMeasure walks the children left to
 * right to size each one and count rows, and stores the tallest child height in _lineHeight.
 * OnLayout repeats the walk from the right edge and uses that stored height as the step between
 * rows, so it depends on a measure pass having run first.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Composition
{
    [global::Android.Runtime.Register("mirinex.RightAlignedLineOrColumnLayout")]
    public class RightAlignedLineOrColumnLayout : ViewGroup
    {
        /// <summary>
        /// Tallest measured height among visible children from the latest OnMeasure; OnLayout moves
        /// each new row down by this amount.
        /// </summary>
        private int _lineHeight;

        /// <summary>
        /// Used by the Xamarin runtime when wrapping an existing Java instance; the Register
        /// attribute gives the Java-side class name.
        /// </summary>
        public RightAlignedLineOrColumnLayout(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RightAlignedLineOrColumnLayout(Android.Content.Context context) : base(context)
        {
        }

        public RightAlignedLineOrColumnLayout(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var availableWidth = MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;
            var availableHeight = MeasureSpec.GetSize(heightMeasureSpec) - PaddingTop - PaddingBottom;
            var lineWidth = PaddingLeft;
            var lineTop = PaddingTop;
            var widestLine = PaddingLeft;
            _lineHeight = 0;
            // Children get an AtMost height limit only when the parent itself is AtMost; under
            // both Exactly and Unspecified parents they are measured with no height limit.
            var lineHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(
                availableHeight,
                MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost
                    ? MeasureSpecMode.AtMost
                    : MeasureSpecMode.Unspecified);

            for (var i = 0; i < ChildCount; i++)
            {
                var childView = GetChildAt(i);
                if (childView.Visibility == ViewStates.Gone)
                {
                    continue;
                }

                // With a bounded width, each child may be at most as wide as the padded width, so a
                // single child never needs more than one row.
                childView.Measure(
                    MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified
                        ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified)
                        : MeasureSpec.MakeMeasureSpec(availableWidth, MeasureSpecMode.AtMost),
                    lineHeightMeasureSpec);

                var childWidth = childView.MeasuredWidth;
                _lineHeight = System.Math.Max(_lineHeight, childView.MeasuredHeight);

                // Wrapping only happens when the width is bounded. Example: width 300 with 10
                // padding on each side gives 280; widths 120, 120 and 100 reach 130 and then 250,
                // and 350 exceeds 290, so the third child starts a second row.
                if (MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Unspecified
                    && lineWidth + childWidth > availableWidth + PaddingLeft)
                {
                    lineWidth = PaddingLeft;
                    lineTop += _lineHeight;
                }

                lineWidth += childWidth;
                widestLine = System.Math.Max(widestLine, lineWidth);
            }

            // Exactly heights, and AtMost heights that the rows would overflow, keep the padded
            // available height; otherwise the rows' own height is used.
            var measuredHeight = availableHeight;
            if (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified
                || MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost && lineTop + _lineHeight < availableHeight)
            {
                measuredHeight = lineTop + _lineHeight;
            }

            SetMeasuredDimension(
                MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified
                    ? widestLine + PaddingRight
                    : MeasureSpec.GetSize(widthMeasureSpec),
                measuredHeight);
        }

        /// <summary>
        /// Example with the same 300-wide parent: the right edge starts at 290 and the children
        /// land at 170–290 and 50–170. Then 50 - 100 &lt; 10 wraps the third child to 190–290, one
        /// _lineHeight lower.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            var lineWidth = right - left - PaddingRight;
            var lineTop = PaddingTop;

            for (var i = 0; i < ChildCount; i++)
            {
                var childView = GetChildAt(i);
                if (childView.Visibility == ViewStates.Gone)
                {
                    continue;
                }

                var childWidth = childView.MeasuredWidth;
                var childHeight = childView.MeasuredHeight;
                if (lineWidth - childWidth < PaddingLeft)
                {
                    lineWidth = right - left - PaddingRight;
                    lineTop += _lineHeight;
                }

                childView.Layout(lineWidth - childWidth, lineTop, lineWidth, lineTop + childHeight);
                lineWidth -= childWidth;
            }
        }
    }
}
