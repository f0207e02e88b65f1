// Stand-in for android.graphics.Path: keeps the bounds of its points, draws nothing.
using System;

namespace Android.Graphics
{
    public class Path : Java.Lang.Object
    {
        private RectF _bounds;

        public bool IsEmpty => _bounds == null;

        /// <summary>The area the path's points span; null while it has none.</summary>
        internal RectF Bounds => _bounds;

        public void Reset() => _bounds = null;

        public void MoveTo(float x, float y) => Include(x, y);

        /// <summary>
        /// Android starts a path begun with lineTo at (0, 0); this stub leaves the origin out of
        /// the bounds.
        /// </summary>
        public void LineTo(float x, float y) => Include(x, y);

        public void Close()
        {
        }

        public void Transform(Matrix matrix)
        {
            if (_bounds != null)
            {
                var pts = new[] { _bounds.Left, _bounds.Top, _bounds.Right, _bounds.Bottom };
                matrix.MapPoints(pts);
                _bounds = null;
                Include(pts[0], pts[1]);
                Include(pts[2], pts[3]);
            }
        }

        private void Include(float x, float y)
        {
            if (_bounds == null)
            {
                _bounds = new RectF(x, y, x, y);
                return;
            }

            _bounds.Set(Math.Min(_bounds.Left, x), Math.Min(_bounds.Top, y), Math.Max(_bounds.Right, x), Math.Max(_bounds.Bottom, y));
        }
    }
}
