// Stand-in for Android.Graphics.Color: an ARGB colour value.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        private int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = ((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF);
        }

        public static Color Transparent => new Color(0);

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Red => new Color(unchecked((int)0xFFFF0000));

        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));

        public byte A
        {
            get => (byte)((_argb >> 24) & 0xFF);
            set => _argb = (_argb & 0x00FFFFFF) | (value << 24);
        }

        public byte R
        {
            get => (byte)((_argb >> 16) & 0xFF);
            set => _argb = (int)(_argb & 0xFF00FFFF) | (value << 16);
        }

        public byte G
        {
            get => (byte)((_argb >> 8) & 0xFF);
            set => _argb = (int)(_argb & 0xFFFF00FF) | (value << 8);
        }

        public byte B
        {
            get => (byte)(_argb & 0xFF);
            set => _argb = (int)(_argb & 0xFFFFFF00) | value;
        }

        public int ToArgb() => _argb;

        public static Color FromArgb(int argb) => new Color(argb);

        public static Color FromArgb(int a, int r, int g, int b) => new Color(r, g, b, a);

        /// <summary>Parses "#RRGGBB" or "#AARRGGBB" like android.graphics.Color.parseColor.</summary>
        public static Color ParseColor(string colorString)
        {
            // Colour names such as "red" are rejected here, though Android's parseColor accepts a
            // set of names.
            if (string.IsNullOrEmpty(colorString) || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9)
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                throw new ArgumentException("Unknown color: " + colorString);
            }

            return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }

        public static implicit operator int(Color color) => color._argb;

        public static bool operator ==(Color left, Color right) => left._argb == right._argb;

        public static bool operator !=(Color left, Color right) => left._argb != right._argb;

        public bool Equals(Color other) => _argb == other._argb;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => _argb;

        public override string ToString() => $"#{unchecked((uint)_argb):X8}";
    }
}
