/*
 * Animates a view from its current X and width to a target X and width, keeping it pinned to the
 * bottom of the parent on every frame.
 */
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline
{
    public class SelectedTabUnderlineAnimation : Animation
    {
        private readonly float _newX;
        private readonly float _originalX;
        private readonly LinearLayout _parent;
        private readonly View _view;
        private readonly int _newWidth;
        private readonly int _originalWidth;

        public SelectedTabUnderlineAnimation(View view, LinearLayout parent, 
            float newX, int newWidth)
        {
            _view = view;
            _parent = parent;
            _newX = newX;
            _newWidth = newWidth;
            // Start values are captured in the constructor, so the animation starts from wherever
            // the view was when it was created, not when it begins to run.
            _originalX = view.GetX();
            _originalWidth = view.Width;
        }

        public override bool WillChangeBounds() => true;

        protected override void ApplyTransformation(float interpolatedTime, Transformation transformation)
        {
            // Blends linearly by interpolated time: going from X 0 to 200, time 0.5 gives 100. The
            // int cast truncates the offset.
            _view.SetX(_originalX + (int) ((_newX - _originalX) * interpolatedTime));
            _view.SetY(_parent.Height - _view.Height);
            // Width changes by replacing FrameLayout layout params on each frame, which is why
            // WillChangeBounds returns true.
            var layoutParams = new FrameLayout.LayoutParams(_originalWidth +
                (int)((_newWidth - _originalWidth) * interpolatedTime),
                _view.Height);
            _view.LayoutParameters = layoutParams;
        }
    }
}
