/*
 * Value type for stroke dashing whose equality and hash follow the pattern's contents, so it can
 * serve as part of a paint cache key.
 */
using System;
using System.Linq;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// Solid or dashed line; <see cref="Pattern"/> holds dash and gap lengths in pixels, null when solid.
    /// </summary>
    public readonly struct LineType : IEquatable<LineType>
    {
        private LineType(float[] pattern)
        {
            Pattern = pattern;
        }

        public float[] Pattern { get; }

        /// <summary>
        /// default has a null pattern, and a null pattern is what marks a solid line.
        /// </summary>
        public static LineType Solid => default;

        /// <summary>
        /// Dash and gap are equal: Dash(4) gives {4, 4}.
        /// </summary>
        public static LineType Dash(float length) => new LineType(new[] { length, length });

        public static LineType DashAndDot() => new LineType(new[] { 12f, 6f, 2f, 6f });

        public bool Equals(LineType other)
        {
            // Two separately built Dash(4) values are equal even though their arrays differ. A
            // solid line equals only another solid line.
            return Pattern == null ? other.Pattern == null : other.Pattern != null && Pattern.SequenceEqual(other.Pattern);
        }

        public override bool Equals(object obj) => obj is LineType other && Equals(other);

        public override int GetHashCode()
        {
            var hash = new HashCode();
            foreach (var value in Pattern ?? Array.Empty<float>())
            {
                hash.Add(value);
            }

            return hash.ToHashCode();
        }
    }
}
