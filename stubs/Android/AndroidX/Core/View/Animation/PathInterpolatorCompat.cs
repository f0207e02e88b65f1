// Stand-in for androidx.core.view.animation.PathInterpolatorCompat: a cubic Bézier easing from (0,0) to (1,1).
using Android.Views.Animations;

namespace AndroidX.Core.View.Animation
{
    public static class PathInterpolatorCompat
    {
        public static IInterpolator Create(float controlX1, float controlY1, float controlX2, float controlY2) =>
            new CubicInterpolator(controlX1, controlY1, controlX2, controlY2);

        private sealed class CubicInterpolator : Java.Lang.Object, IInterpolator
        {
            private readonly float _x1;
            private readonly float _y1;
            private readonly float _x2;
            private readonly float _y2;

            public CubicInterpolator(float x1, float y1, float x2, float y2)
            {
                (_x1, _y1, _x2, _y2) = (x1, y1, x2, y2);
            }

            /// <summary>
            /// Finds the curve parameter for input by 30 bisection steps, where the library's
            /// interpolator samples the path as points.
            /// </summary>
            public float GetInterpolation(float input)
            {
                float low = 0, high = 1, t = input;
                for (var i = 0; i < 30; i++)
                {
                    t = (low + high) / 2;
                    if (Bezier(t, _x1, _x2) < input)
                    {
                        low = t;
                    }
                    else
                    {
                        high = t;
                    }
                }

                return Bezier(t, _y1, _y2);
            }

            private static float Bezier(float t, float p1, float p2) => 3 * (1 - t) * (1 - t) * t * p1 + 3 * (1 - t) * t * t * p2 + t * t * t;
        }
    }
}
