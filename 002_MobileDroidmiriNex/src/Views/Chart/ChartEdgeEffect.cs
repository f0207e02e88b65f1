using System;
using Android.Content;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// The glow at the chart edge scrolled past: a drag past the edge pulls it stronger, a fling
    /// into the edge flashes it, and once released it fades out over the next draws.
    /// </summary>
    public class ChartEdgeEffect
    {
        private const float MaxGlowWidthFraction = 0.08f;
        private const float FadeStepPerDraw = 0.08f;
        private const float AbsorbVelocityForFullGlow = 4000f;

        private readonly Paint _paint = new Paint();
        private int _width;
        private int _height;
        private float _intensity;
        private bool _isReleased = true;
        private OverScrollSide _side;

        public ChartEdgeEffect(Context context)
        {
            _paint.Color = Color.White;
        }

        public void SetSize(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public void SetOverScroll(double delta, OverScrollSide overScrollSide)
        {
            _side = overScrollSide;
            _isReleased = false;
            _intensity = Math.Min(1f, _intensity + (float)(Math.Abs(delta) / Math.Max(1, _width)));
        }

        public void SetAbsorb(int velocity, OverScrollSide overScrollSide)
        {
            _side = overScrollSide;
            _intensity = Math.Min(1f, Math.Max(_intensity, Math.Abs(velocity) / AbsorbVelocityForFullGlow));
            _isReleased = true;
        }

        public void ReleaseOverScroll()
        {
            _isReleased = true;
        }

        /// <summary>
        /// Returns true while the glow is still visible, so more frames are needed.
        /// </summary>
        public bool Draw(Canvas canvas)
        {
            if (_intensity <= 0f || _width <= 0 || _height <= 0)
            {
                return false;
            }

            var glowWidth = _width * MaxGlowWidthFraction * _intensity;
            _paint.Alpha = (int)(96 * _intensity);
            if (_side == OverScrollSide.Left)
            {
                canvas.DrawRect(0, 0, glowWidth, _height, _paint);
            }
            else
            {
                canvas.DrawRect(_width - glowWidth, 0, _width, _height, _paint);
            }

            if (_isReleased)
            {
                _intensity = Math.Max(0f, _intensity - FadeStepPerDraw);
            }

            return _intensity > 0f;
        }
    }
}
