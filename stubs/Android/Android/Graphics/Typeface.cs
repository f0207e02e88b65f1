// Stand-in for android.graphics.Typeface: a font family name and style.
using System.Collections.Concurrent;

namespace Android.Graphics
{
    public class Typeface : Java.Lang.Object
    {
        private static readonly ConcurrentDictionary<(string, TypefaceStyle), Typeface> Cache = new ConcurrentDictionary<(string, TypefaceStyle), Typeface>();

        private Typeface(string familyName, TypefaceStyle style)
        {
            FamilyName = familyName;
            Style = style;
        }

        public string FamilyName { get; }

        public TypefaceStyle Style { get; }

        public static Typeface Create(string familyName, TypefaceStyle style) =>
            Cache.GetOrAdd((familyName ?? "sans-serif", style), key => new Typeface(key.Item1, key.Item2));

        public static Typeface Create(Typeface family, TypefaceStyle style) => Create(family?.FamilyName, style);

        public static Typeface DefaultFromStyle(TypefaceStyle style) => Create("sans-serif", style);

        public override string ToString() => $"{FamilyName} {Style}";
    }
}
