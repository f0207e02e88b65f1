using System;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Maps a time range linearly onto a width: <paramref name="min"/> at 0, <paramref name="max"/> at the right edge.
    /// </summary>
    public sealed class RoiDateTimeTransformation : IRoiDateTimeTransformation
    {
        private readonly DateTime _min;
        private readonly double _ticksPerPixel;

        public RoiDateTimeTransformation(DateTime min, DateTime max, double width)
        {
            _min = min;
            _ticksPerPixel = width > 0 ? (max - min).Ticks / width : 0;
        }

        public double GetPixelByDateTime(DateTime dateTime)
        {
            return _ticksPerPixel == 0 ? 0 : (dateTime - _min).Ticks / _ticksPerPixel;
        }

        public DateTime GetUserDateTimeByPixel(double pixel)
        {
            return _min.AddTicks((long)(pixel * _ticksPerPixel)).ToUserTime();
        }
    }
}
