// Stand-in for android.widget.FrameLayout.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : this(context, null)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height)
            {
                Gravity = gravity;
            }

            /// <summary>
            /// A FrameLayout.LayoutParams source still ends with Gravity -1 here; Android's copy
            /// constructor keeps the source's gravity.
            /// </summary>
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            /// <summary>
            /// Reads no layout_gravity from attrs, so Gravity stays -1; Android's constructor reads
            /// it from the attributes.
            /// </summary>
            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }
}
