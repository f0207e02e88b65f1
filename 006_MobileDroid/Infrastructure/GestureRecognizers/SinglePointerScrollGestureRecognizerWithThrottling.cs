/*
 * Wraps another single-pointer scroll recognizer, passing its extra-pointer event straight on and
 * merging its scroll deltas over time windows read from the local time service.
 */
using System;
using Common.Domain.Geometry;
using Common.Domain.Time;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.Infrastructure.GestureRecognizers
{
    /// <summary>
    /// Passes on at most one scroll a frame; the movement of the scrolls in between is added to
    /// the next one passed on.
    /// </summary>
    public sealed class SinglePointerScrollGestureRecognizerWithThrottling : ISinglePointerScrollGestureRecognizer
    {
        private static readonly TimeSpan _frame = TimeSpan.FromMilliseconds(16);

        private readonly ISinglePointerScrollGestureRecognizer _inner;
        private readonly ILocalTimeService _localTimeService;
        private double _pendingX;
        private double _pendingY;
        /// <summary>
        /// MinValue lets the first scroll pass at once. E.g. deltas of 5 at 0 ms, 3 at 6 ms, 4 at
        /// 12 ms and 2 at 18 ms are raised as 5 at 0 ms and 9 at 18 ms.
        /// </summary>
        private DateTime _lastRaised = DateTime.MinValue;

        public SinglePointerScrollGestureRecognizerWithThrottling(ISinglePointerScrollGestureRecognizer inner, ILocalTimeService localTimeService)
        {
            _inner = inner;
            _localTimeService = localTimeService;
            // Subscribed here and detached only by Release, which also releases the inner
            // recognizer.
            _inner.Scroll += OnScroll;
            _inner.ExtraPointerDetected += OnExtraPointerDetected;
        }

        public event Action<PixelCoordinates, PixelDelta> Scroll;

        public event Action ExtraPointerDetected;

        public void Release()
        {
            _inner.Scroll -= OnScroll;
            _inner.ExtraPointerDetected -= OnExtraPointerDetected;
            _inner.Release();
        }

        private void OnScroll(PixelCoordinates coordinates, PixelDelta delta)
        {
            _pendingX += delta.X;
            _pendingY += delta.Y;
            DateTime now = _localTimeService.UtcNow;
            if (now - _lastRaised < _frame)
            {
                // Held movement is raised only with a later scroll at least one frame after the
                // last raised one.
                return;
            }

            _lastRaised = now;
            var sum = new PixelDelta(_pendingX, _pendingY);
            _pendingX = 0;
            _pendingY = 0;
            // Passes the coordinates of the latest event together with the summed delta.
            Scroll?.Invoke(coordinates, sum);
        }

        private void OnExtraPointerDetected()
        {
            // Movement held before a second pointer appears is dropped, not raised.
            _pendingX = 0;
            _pendingY = 0;
            ExtraPointerDetected?.Invoke();
        }
    }
}
