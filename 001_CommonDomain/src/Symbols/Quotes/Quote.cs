/*
 * Value type that pairs a price with its digits info. Two quotes are equal only when the price,
 * the digit count and the pip position all match. Formatting is delegated to the digits info.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// A bid or ask price with the way it is written.
    /// </summary>
    public readonly struct Quote : IEquatable<Quote>
    {
        public Quote(decimal price, DigitsInfo digitsInfo)
        {
            Price = price;
            DigitsInfo = digitsInfo;
        }

        public decimal Price { get; }

        public DigitsInfo DigitsInfo { get; }

        public string GetFormattedPrice()
        {
            return DigitsInfo.FormatPrice(Price);
        }

        public bool Equals(Quote other)
        {
            return Price == other.Price && DigitsInfo.Digits == other.DigitsInfo.Digits && DigitsInfo.PipPosition == other.DigitsInfo.PipPosition;
        }

        public override bool Equals(object obj) => obj is Quote other && Equals(other);

        /// <summary>
        /// Hashing only the price stays consistent with Equals, since equal quotes always have
        /// equal prices.
        /// </summary>
        public override int GetHashCode() => Price.GetHashCode();

        public override string ToString() => GetFormattedPrice();
    }
}
