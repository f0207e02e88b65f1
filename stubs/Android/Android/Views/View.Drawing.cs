// Stand-in for android.view.View: background, drawing and animations (nothing is rendered).
namespace Android.Views
{
    public partial class View
    {
        public bool WillNotDraw { get; private set; }

        public LayerType LayerType { get; private set; }

        public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;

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

        public virtual void Draw(Android.Graphics.Canvas canvas)
        {
            IsDirty = false;
            Background?.Draw(canvas);
            OnDraw(canvas);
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
