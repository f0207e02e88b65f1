/*
 * An immutable price bar with open, high, low, close and volume, keyed by its open time. Its
 * constructor does not check that the prices are ordered.
 */
namespace Common.Domain.TrendBars
{
    public readonly struct TrendBar
    {
        public TrendBar(DateTimeKey openTime, double open, double high, double low, double close, long volume)
        {
            OpenTime = openTime;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }

        public DateTimeKey OpenTime { get; }

        public double Open { get; }

        public double High { get; }

        public double Low { get; }

        public double Close { get; }

        public long Volume { get; }
    }
}
