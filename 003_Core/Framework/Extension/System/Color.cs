/*
 * Immutable ARGB colour with one byte per channel, value equality and a hex string form.
 */
using System;

namespace Core.Framework.Extension.System
{
    /// <summary>
    /// A platform-neutral ARGB colour.
    /// </summary>
    public readonly struct Color : IEquatable<Color>
    {
        private Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public static Color FromArgb(int a, int r, int g, int b)
        {
            // The checked casts throw OverflowException for a channel outside 0–255, such as 256
            // or -1, instead of wrapping around.
            return new Color(checked((byte)a), checked((byte)r), checked((byte)g), checked((byte)b));
        }

        public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        /// <summary>
        /// Packs the four bytes into one int, so two distinct colours never share a hash.
        /// </summary>
        public override int GetHashCode() => (A << 24) | (R << 16) | (G << 8) | B;

        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public static bool operator !=(Color left, Color right) => !left.Equals(right);

        /// <summary>
        /// FromArgb(255, 0, 128, 255) prints as #FF0080FF.
        /// </summary>
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}
