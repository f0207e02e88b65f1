using System;

namespace Common.Domain.Copy.Roi
{
    /// <summary>
    /// Return on investment of a strategy at one moment.
    /// </summary>
    public class Roi
    {
        public Roi(DateTime timestamp, decimal roiValueInPercent)
        {
            Timestamp = timestamp;
            RoiValueInPercent = roiValueInPercent;
        }

        public DateTime Timestamp { get; }

        public decimal RoiValueInPercent { get; }
    }
}
