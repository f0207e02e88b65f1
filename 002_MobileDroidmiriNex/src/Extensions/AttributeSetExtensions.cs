/*
 * Reads an integer attribute from a TypedArray as enum type T, with a fallback default.
 */
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AttributeSetExtensions
    {
        public static T GetEnum<T>(this TypedArray attributes, int stylableId, T defaultValue)
        {
            return (T)(object)attributes.GetInt(stylableId, (int)(object)defaultValue);
        }
    }
}
