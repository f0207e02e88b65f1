using System;

namespace Common.Domain.Copy.Roi
{
    /// <summary>
    /// Return on investment of a strategy at one moment.
    /// </summary>
    public readonly struct Roi : IEquatable<Roi>
    {
        public Roi(DateTime dateTime, double roiValueInPercent)
        {
            DateTime = dateTime;
            RoiValueInPercent = roiValueInPercent;
        }

        public DateTime DateTime { get; }

        public double RoiValueInPercent { get; }

        /// <summary>
        /// True for the empty value, which stands for "no point".
        /// </summary>
        public bool IsDefault()
        {
            return Equals(default(Roi));
        }

        public bool Equals(Roi other)
        {
            return DateTime == other.DateTime && RoiValueInPercent == other.RoiValueInPercent;
        }

        public override bool Equals(object obj) => obj is Roi other && Equals(other);

        public override int GetHashCode() => DateTime.GetHashCode() ^ RoiValueInPercent.GetHashCode();
    }
}
