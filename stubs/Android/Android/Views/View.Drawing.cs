// Stand-in for android.view.View: background, drawing (the device's draw pass runs OnDraw on a canvas that renders nothing) and animations.
namespace Android.Views
{
    public partial class View
    {
        private bool? _willNotDraw;

        /// <summary>Whether OnDraw is skipped: as on Android, a view group draws nothing of its own until told to (or given a background).</summary>
        public bool WillNotDraw => _willNotDraw ?? this is ViewGroup;

        public LayerType LayerType { get; private set; }

        public void SetWillNotDraw(bool willNotDraw) => _willNotDraw = willNotDraw;

        public void SetLayerType(LayerType layerType, Android.Graphics.Paint paint) => LayerType = layerType;

        public void SetBackgroundResource(int resid)
        {
            BackgroundResourceId = resid;
            Background = resid == 0 ? null : Resources.GetDrawable(resid, null);
        }

        public virtual void SetBackgroundColor(Android.Graphics.Color color) => Background = new Android.Graphics.Drawables.ColorDrawable(color);

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background) => Background = background;

        public float GetX() => X;

        public float GetY() => Y;

        public void SetX(float x) => X = x;

        public void SetY(float y) => Y = y;

        public ViewPropertyAnimator Animate() => _animator ??= new ViewPropertyAnimator(this);

        public virtual void StartAnimation(Animations.Animation animation)
        {
            Animation = animation;
            animation.Run();
        }

        public void ClearAnimation()
        {
            var animation = Animation;
            Animation = null;
            animation?.Cancel();
        }

        public void GetHitRect(Android.Graphics.Rect outRect) => outRect.Set(Left, Top, Right, Bottom);

        public void GetWindowVisibleDisplayFrame(Android.Graphics.Rect outRect)
        {
            var metrics = Resources.DisplayMetrics;
            outRect.Set(0, 0, metrics.WidthPixels, metrics.HeightPixels);
        }

        /// <summary>Whether the view changed since it was last drawn (it starts undrawn).</summary>
        public bool IsDirty { get; private set; } = true;

        /// <summary>Where the view's own OnDraw last drew, in its own coordinates; null when it drew nothing.</summary>
        internal Android.Graphics.RectF DrawnArea { get; private set; }

        public virtual void Draw(Android.Graphics.Canvas canvas)
        {
            IsDirty = false;
            Background?.Draw(canvas);
            if (!WillNotDraw || Background != null)
            {
                canvas.Drawn = null;
                OnDraw(canvas);
                DrawnArea = canvas.Drawn;
            }

            DispatchDraw(canvas);
        }

        protected virtual void OnDraw(Android.Graphics.Canvas canvas)
        {
        }

        protected virtual void DispatchDraw(Android.Graphics.Canvas canvas)
        {
        }
    }
}
