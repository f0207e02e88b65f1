// Stand-in for android.view.View: measuring and laying out in the device's layout pass.
namespace Android.Views
{
    public partial class View
    {
        public static View Inflate(Android.Content.Context context, int resource, ViewGroup root) =>
            LayoutInflater.From(context).Inflate(resource, root);

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec) =>
            MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);

        public void Layout(int l, int t, int r, int b)
        {
            var (oldLeft, oldTop, oldRight, oldBottom) = (Left, Top, Right, Bottom);
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            (Left, Top, Right, Bottom) = (l, t, r, b);
            if (changed && (r - l != oldRight - oldLeft || b - t != oldBottom - oldTop))
            {
                OnSizeChanged(r - l, b - t, oldRight - oldLeft, oldBottom - oldTop);
            }

            OnLayout(changed, l, t, r, b);
            if (changed)
            {
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldLeft, oldTop, oldRight, oldBottom));
            }
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        public void GetLocationOnScreen(int[] outLocation)
        {
            var x = 0f;
            var y = 0f;
            for (var view = this; view != null; view = view.Parent as View)
            {
                // Unlike Android, this subtracts the view's own scroll as well as its parents',
                // ignores scale and rotation, and adds no offset for the window's place on the
                // screen.
                x += view.X - view.ScrollX;
                y += view.Y - view.ScrollY;
            }

            outLocation[0] = (int)x;
            outLocation[1] = (int)y;
        }
    }
}
