using System;

namespace Common.Domain.ChartFrames
{
    /// <summary>
    /// A chart period: a kind of frame and its size, such as 15 minutes or 100 ticks.
    /// </summary>
    public sealed class ChartFramePeriod : IEquatable<ChartFramePeriod>
    {
        public ChartFramePeriod(ChartFramePeriodType type, int value)
        {
            Type = type;
            Value = value;
        }

        public ChartFramePeriodType Type { get; }

        /// <summary>
        /// Minutes for time and Heikin-Ashi frames, ticks for tick frames, pips for Renko and
        /// range frames.
        /// </summary>
        public int Value { get; }

        public bool Equals(ChartFramePeriod other)
        {
            return other != null && Type == other.Type && Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ChartFramePeriod);
        }

        public override int GetHashCode()
        {
            return ((int)Type * 397) ^ Value;
        }

        public override string ToString()
        {
            return $"{Type} {Value}";
        }
    }
}
