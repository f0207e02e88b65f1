// Stand-in for android.view.ViewGroup: keeps children, attaches them to the window, lays them out one over another.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();
        private bool _attaching;

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public Android.Animation.LayoutTransition LayoutTransition { get; set; }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                base.Selected = value;
                foreach (var child in _children.ToArray())
                {
                    child.Selected = value;
                }
            }
        }

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
            {
                // Xamarin surfaces this as Java.Lang.IllegalStateException, not as
                // InvalidOperationException.
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            child.LayoutParameters = @params;
            child.Parent = this;
            // An index past the end appends here; Android throws IndexOutOfBoundsException for an
            // index greater than the child count.
            _children.Insert(index < 0 || index > _children.Count ? _children.Count : index, child);
            if (IsAttachedToWindow && !_attaching)
            {
                child.DispatchAttachedToWindow();
            }

            RequestLayout();
        }

        public virtual void RemoveView(View view)
        {
            var index = _children.IndexOf(view);
            if (index >= 0)
            {
                RemoveViewAt(index);
            }
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = _children[index];
            if (child.IsAttachedToWindow)
            {
                child.DispatchDetachedFromWindow();
            }

            _children.RemoveAt(index);
            child.Parent = null;
            RequestLayout();
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
        }

        public virtual void BringChildToFront(View child)
        {
            if (_children.Remove(child))
            {
                _children.Add(child);
                RequestLayout();
            }
        }

        public virtual void RemoveViews(int start, int count)
        {
            for (var i = start + count - 1; i >= start; i--)
            {
                RemoveViewAt(i);
            }
        }

        public virtual void RemoveAllViews()
        {
            while (_children.Count > 0)
            {
                RemoveViewAt(_children.Count - 1);
            }
        }

        /// <summary>
        /// Android's ViewGroup returns a plain LayoutParams here, so reading margins from XML is
        /// left to subclasses that override this.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal IEnumerable<View> Children => _children;

        internal override View FindViewTraversal(int id) =>
            base.FindViewTraversal(id) ?? _children.ToArray().Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);

        internal override void DispatchVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.DispatchVisibilityChanged(changedView, visibility);
            foreach (var child in _children.ToArray())
            {
                child.DispatchVisibilityChanged(changedView, visibility);
            }
        }

        internal override void DispatchAttachedToWindow()
        {
            // As on Android, children added while the group itself is told of the attach are attached once, below.
            _attaching = true;
            try
            {
                base.DispatchAttachedToWindow();
            }
            finally
            {
                _attaching = false;
            }

            foreach (var child in _children.ToArray())
            {
                child.DispatchAttachedToWindow();
            }
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in _children.ToArray())
            {
                child.DispatchDetachedFromWindow();
            }

            base.DispatchDetachedFromWindow();
        }

        /// <summary>Draws the shown children, each on a canvas of its own size.</summary>
        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            foreach (var child in _children.Where(c => c.Visibility == ViewStates.Visible).ToArray())
            {
                // Android draws each child into the parent's own canvas, translated to the child's
                // position and clipped to its bounds; here each child gets a new canvas of its own
                // size instead.
                var childCanvas = new Android.Graphics.Canvas();
                childCanvas.SetSize(child.Width, child.Height);
                child.Draw(childCanvas);
            }
        }

        protected void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            var margins = lp as MarginLayoutParams;
            child.Measure(
                GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + (margins?.LeftMargin ?? 0) + (margins?.RightMargin ?? 0), lp.Width),
                GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + (margins?.TopMargin ?? 0) + (margins?.BottomMargin ?? 0), lp.Height));
        }

        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            var mode = MeasureSpec.GetMode(spec);
            if (childDimension >= 0)
            {
                return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            }

            if (childDimension == LayoutParams.MatchParent && mode == MeasureSpecMode.Exactly)
            {
                return MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly);
            }

            return MeasureSpec.MakeMeasureSpec(size, mode == MeasureSpecMode.Unspecified ? MeasureSpecMode.Unspecified : MeasureSpecMode.AtMost);
        }

        /// <summary>
        /// ViewGroup is abstract on Android and has no layout of its own. Here every child that is
        /// not gone is measured and then placed at the top-left corner inside the padding, offset
        /// by its margins, much like a FrameLayout with no gravity.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = 0;
            var height = 0;
            foreach (var child in _children.Where(c => c.Visibility != ViewStates.Gone))
            {
                MeasureChild(child, widthMeasureSpec, heightMeasureSpec);
                var margins = child.LayoutParameters as MarginLayoutParams;
                width = Math.Max(width, child.MeasuredWidth + (margins?.LeftMargin ?? 0) + (margins?.RightMargin ?? 0));
                height = Math.Max(height, child.MeasuredHeight + (margins?.TopMargin ?? 0) + (margins?.BottomMargin ?? 0));
            }

            SetMeasuredDimension(
                ResolveSize(Math.Max(width + PaddingLeft + PaddingRight, MinimumWidth), widthMeasureSpec),
                ResolveSize(Math.Max(height + PaddingTop + PaddingBottom, MinimumHeight), heightMeasureSpec));
        }

        public static int ResolveSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) switch
        {
            MeasureSpecMode.Exactly => MeasureSpec.GetSize(measureSpec),
            MeasureSpecMode.AtMost => Math.Min(size, MeasureSpec.GetSize(measureSpec)),
            _ => size,
        };

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in _children.Where(c => c.Visibility != ViewStates.Gone))
            {
                var margins = child.LayoutParameters as MarginLayoutParams;
                var left = PaddingLeft + (margins?.LeftMargin ?? 0);
                var top = PaddingTop + (margins?.TopMargin ?? 0);
                child.Layout(left, top, left + child.MeasuredWidth, top + child.MeasuredHeight);
            }
        }
    }
}
