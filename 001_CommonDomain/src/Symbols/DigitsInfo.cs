using System;
using System.Globalization;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// How prices of a symbol are written: digits after the dot, and the digit the pip is at.
    /// Digits below zero mean as many as the value has.
    /// </summary>
    public readonly struct DigitsInfo
    {
        public DigitsInfo(int digits, int pipPosition)
        {
            Digits = digits;
            PipPosition = pipPosition;
        }

        public int Digits { get; }

        public int PipPosition { get; }

        /// <summary>
        /// Digits after the pip digit; with 5 digits and the pip at the 4th, one.
        /// </summary>
        public int PointDigits => Digits > PipPosition ? Digits - PipPosition : 0;

        public decimal PipSize => (decimal)Math.Pow(10, -PipPosition);

        public string FormatPrice(decimal price)
        {
            return Digits < 0
                ? price.ToString(CultureInfo.InvariantCulture)
                : Math.Round(price, Digits, MidpointRounding.AwayFromZero).ToString("F" + Digits, CultureInfo.InvariantCulture);
        }
    }
}
