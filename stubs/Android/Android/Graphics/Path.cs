// Stand-in for android.graphics.Path: keeps its bounds, draws nothing.
using System;

namespace Android.Graphics
{
    public class Path : Java.Lang.Object
    {
        private RectF _bounds;
        private float _lastX;
        private float _lastY;

        public Path()
        {
        }

        public Path(Path src)
        {
            Set(src);
        }

        public enum Direction
        {
            Cw,
            Ccw,
        }

        public enum FillType
        {
            Winding,
            EvenOdd,
            InverseWinding,
            InverseEvenOdd,
        }

        public FillType GetFillType() => _fillType;

        public void SetFillType(FillType fillType) => _fillType = fillType;

        private FillType _fillType;

        public bool IsEmpty => _bounds == null;

        public void Reset()
        {
            _bounds = null;
            _lastX = _lastY = 0;
        }

        public void Rewind() => Reset();

        public void Set(Path src)
        {
            _bounds = src._bounds == null ? null : new RectF(src._bounds.Left, src._bounds.Top, src._bounds.Right, src._bounds.Bottom);
            _lastX = src._lastX;
            _lastY = src._lastY;
            _fillType = src._fillType;
        }

        public void MoveTo(float x, float y) => Include(x, y);

        public void LineTo(float x, float y) => Include(x, y);

        public void RMoveTo(float dx, float dy) => Include(_lastX + dx, _lastY + dy);

        public void RLineTo(float dx, float dy) => Include(_lastX + dx, _lastY + dy);

        public void QuadTo(float x1, float y1, float x2, float y2)
        {
            Include(x1, y1);
            Include(x2, y2);
        }

        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            Include(x1, y1);
            Include(x2, y2);
            Include(x3, y3);
        }

        public void Close()
        {
        }

        public void AddRect(float left, float top, float right, float bottom, Direction dir)
        {
            Include(left, top);
            Include(right, bottom);
        }

        public void AddRect(RectF rect, Direction dir) => AddRect(rect.Left, rect.Top, rect.Right, rect.Bottom, dir);

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => AddRect(rect, dir);

        public void AddRoundRect(RectF rect, float[] radii, Direction dir) => AddRect(rect, dir);

        public void AddCircle(float x, float y, float radius, Direction dir) => AddRect(x - radius, y - radius, x + radius, y + radius, dir);

        public void AddOval(RectF oval, Direction dir) => AddRect(oval, dir);

        public void AddArc(RectF oval, float startAngle, float sweepAngle) => AddRect(oval, Direction.Cw);

        public void ArcTo(RectF oval, float startAngle, float sweepAngle) => AddRect(oval, Direction.Cw);

        public void AddPath(Path src)
        {
            if (src._bounds != null)
            {
                Include(src._bounds.Left, src._bounds.Top);
                Include(src._bounds.Right, src._bounds.Bottom);
            }
        }

        public void Offset(float dx, float dy)
        {
            if (_bounds != null)
            {
                _bounds.Set(_bounds.Left + dx, _bounds.Top + dy, _bounds.Right + dx, _bounds.Bottom + dy);
            }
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

        public void ComputeBounds(RectF bounds, bool exact)
        {
            if (_bounds == null)
            {
                bounds.Set(0, 0, 0, 0);
            }
            else
            {
                bounds.Set(_bounds.Left, _bounds.Top, _bounds.Right, _bounds.Bottom);
            }
        }

        private void Include(float x, float y)
        {
            _lastX = x;
            _lastY = y;
            if (_bounds == null)
            {
                _bounds = new RectF(x, y, x, y);
                return;
            }

            _bounds.Set(Math.Min(_bounds.Left, x), Math.Min(_bounds.Top, y), Math.Max(_bounds.Right, x), Math.Max(_bounds.Bottom, y));
        }
    }
}
