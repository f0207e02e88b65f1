using System;

namespace Mobile.ViewModels.Chart.Animations
{
    /// <summary>
    /// A value that runs from a start to an end value over a duration, slowing down quadratically and stopping sharply.
    /// </summary>
    public sealed class SharpStopAnimation
    {
        private double _from;
        private double _to;
        private DateTime _startTime;
        private TimeSpan _duration;
        private bool _isStarted;

        public void Start(double from, double to, TimeSpan duration)
        {
            _from = from;
            _to = to;
            _duration = duration;
            _startTime = DateTime.UtcNow;
            _isStarted = true;
        }

        public bool IsFinished()
        {
            return !_isStarted || DateTime.UtcNow - _startTime >= _duration;
        }

        public double GetCurrentValue()
        {
            if (IsFinished())
            {
                return _to;
            }

            var progress = (DateTime.UtcNow - _startTime).TotalMilliseconds / _duration.TotalMilliseconds;
            var eased = 1 - (1 - progress) * (1 - progress);
            return _from + (_to - _from) * eased;
        }
    }
}
