// Stand-in for androidx.constraintlayout.widget.ConstraintLayout: a view group that keeps each child's constraints as
// values and lays its children out one over another; a child that matches the parent takes the layout's size.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>Measures the children by their content, then gives those that match the parent the layout's size.</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                var lp = child.LayoutParameters;
                // Only MATCH_PARENT children are stretched here. Android sizes a 0dp
                // (match-constraint) child from its constraints.
                if (child.Visibility != ViewStates.Gone && lp != null && (lp.Width == LayoutParams.MatchParent || lp.Height == LayoutParams.MatchParent))
                {
                    MeasureChild(child, MeasureSpec.MakeMeasureSpec(MeasuredWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(MeasuredHeight, MeasureSpecMode.Exactly));
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public const int Parent = 0;
            public const int Unset = -1;

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
                var set = attrs as XmlAttributeSet;
                int Id(string name)
                {
                    var text = set?.Find(name);
                    return text == null ? Unset : text == "parent" ? Parent : Android.App.Device.Table?.ReferenceId(text) ?? Unset;
                }

                // Only the four horizontal edge constraints and the horizontal bias are read from
                // XML. Android's ConstraintLayout also parses top, bottom, start and end
                // constraints, chains and ratios.
                LeftToLeft = Id("layout_constraintLeft_toLeftOf");
                LeftToRight = Id("layout_constraintLeft_toRightOf");
                RightToLeft = Id("layout_constraintRight_toLeftOf");
                RightToRight = Id("layout_constraintRight_toRightOf");
                if (float.TryParse(set?.Find("layout_constraintHorizontal_bias"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var bias))
                {
                    HorizontalBias = bias;
                }
            }

            public int LeftToLeft { get; set; } = Unset;

            public int LeftToRight { get; set; } = Unset;

            public int RightToLeft { get; set; } = Unset;

            public int RightToRight { get; set; } = Unset;

            public float HorizontalBias { get; set; } = 0.5f;

            /// <summary>
            /// A plain value, neither read from XML nor used in measuring here. Android uses it as
            /// a cap on a match-constraint height.
            /// </summary>
            public int MatchConstraintMaxHeight { get; set; }

            public bool ConstrainedHeight { get; set; }
        }
    }
}
