// Stand-in for com.google.android.material.internal.FlowLayout: lays its children out in rows that wrap at its width.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Internal
{
    /// <summary>
    /// Rows are packed from the left with no item or line spacing, no child margins and no
    /// right-to-left layout, whereas Material's FlowLayout applies its spacing attributes, margins
    /// and layout direction.
    /// </summary>
    public class FlowLayout : ViewGroup
    {
        public FlowLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected FlowLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var maxWidth = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? int.MaxValue : MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;
            int x = 0, y = 0, rowHeight = 0, width = 0;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                MeasureChild(child, widthMeasureSpec, heightMeasureSpec);
                if (x > 0 && x + child.MeasuredWidth > maxWidth)
                {
                    x = 0;
                    y += rowHeight;
                    rowHeight = 0;
                }

                x += child.MeasuredWidth;
                width = Math.Max(width, x);
                rowHeight = Math.Max(rowHeight, child.MeasuredHeight);
            }

            SetMeasuredDimension(
                ResolveSize(width + PaddingLeft + PaddingRight, widthMeasureSpec),
                ResolveSize(y + rowHeight + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var maxWidth = r - l - PaddingLeft - PaddingRight;
            int x = 0, y = 0, rowHeight = 0;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                if (x > 0 && x + child.MeasuredWidth > maxWidth)
                {
                    x = 0;
                    y += rowHeight;
                    rowHeight = 0;
                }

                child.Layout(PaddingLeft + x, PaddingTop + y, PaddingLeft + x + child.MeasuredWidth, PaddingTop + y + child.MeasuredHeight);
                x += child.MeasuredWidth;
                rowHeight = Math.Max(rowHeight, child.MeasuredHeight);
            }
        }
    }
}
