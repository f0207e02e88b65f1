// Stand-in for android.widget.LinearLayout: children one after another; weighted ones share the space the others leave.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : this(context, null)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if ((attrs as XmlAttributeSet)?.Find("orientation") == "vertical")
            {
                Orientation = Orientation.Vertical;
            }
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => Orientation == Orientation.Horizontal
            ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var along = 0;
            var across = 0;
            var vertical = Orientation == Orientation.Vertical;
            var shown = Children.Where(c => c.Visibility != ViewStates.Gone).ToArray();
            var weighted = shown.Where(c => (c.LayoutParameters as LayoutParams)?.Weight > 0).ToArray();
            foreach (var child in shown.Except(weighted))
            {
                // Each unweighted child is offered the whole parent spec, while Android takes off
                // the length already used by earlier children.
                MeasureChild(child, widthMeasureSpec, heightMeasureSpec);
                Add(child);
            }

            // Weighted children share what the others leave, each by its weight.
            var spec = vertical ? heightMeasureSpec : widthMeasureSpec;
            // In an unspecified spec, weighted children get exactly zero, while Android measures
            // them by their content. Each child gets only its share of what is left, ignoring its
            // own size and any weightSum, both of which Android takes into account.
            var left = MeasureSpec.GetMode(spec) == MeasureSpecMode.Unspecified ? 0
                : Math.Max(0, MeasureSpec.GetSize(spec) - along - (vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight));
            var totalWeight = weighted.Sum(c => ((LayoutParams)c.LayoutParameters).Weight);
            foreach (var child in weighted)
            {
                var lp = (LayoutParams)child.LayoutParameters;
                var share = MeasureSpec.MakeMeasureSpec((int)(left * lp.Weight / totalWeight), MeasureSpecMode.Exactly);
                child.Measure(
                    vertical ? GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + lp.LeftMargin + lp.RightMargin, lp.Width) : share,
                    vertical ? share : GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + lp.TopMargin + lp.BottomMargin, lp.Height));
                Add(child);
            }

            void Add(View child)
            {
                var m = child.LayoutParameters as MarginLayoutParams;
                var width = child.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0);
                var height = child.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0);
                along += vertical ? height : width;
                across = Math.Max(across, vertical ? width : height);
            }

            var w = (vertical ? across : along) + PaddingLeft + PaddingRight;
            var h = (vertical ? along : across) + PaddingTop + PaddingBottom;
            SetMeasuredDimension(ResolveSize(Math.Max(w, MinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(h, MinimumHeight), heightMeasureSpec));
        }

        /// <summary>
        /// Children are placed from the start of each slot, ignoring the gravity in their
        /// LayoutParams, which Android uses to align them across the layout's axis.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var x = PaddingLeft;
            var y = PaddingTop;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                var m = child.LayoutParameters as MarginLayoutParams;
                var left = x + (m?.LeftMargin ?? 0);
                var top = y + (m?.TopMargin ?? 0);
                child.Layout(left, top, left + child.MeasuredWidth, top + child.MeasuredHeight);
                if (Orientation == Orientation.Vertical)
                {
                    y = top + child.MeasuredHeight + (m?.BottomMargin ?? 0);
                }
                else
                {
                    x = left + child.MeasuredWidth + (m?.RightMargin ?? 0);
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
                if (attrs is XmlAttributeSet xml && float.TryParse(xml.Find("layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var weight))
                {
                    Weight = weight;
                }
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }
}
