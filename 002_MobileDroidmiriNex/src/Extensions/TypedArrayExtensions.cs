/*
 * Reads optional dimensions from a typed array, using a sentinel default to tell an absent
 * attribute apart.
 */
using Android.Content.Res;

#nullable enable

namespace Mobile.Droid.miriNex.Extensions;

public static class TypedArrayExtensions
{
    public static int? GetDimensionPixelSize(this TypedArray array, int attributeIndex)
    {
        // A real value equal to the sentinel also reads as null: -1 px here, or float.MinValue in
        // the method below.
        int pixelSize = array.GetDimensionPixelSize(attributeIndex, -1);
        return pixelSize == -1 ? null : pixelSize;
    }
    
    public static float? GetNullableFloatDimension(this TypedArray array, int attributeIndex)
    {
        float value = array.GetDimension(attributeIndex, float.MinValue);
        return value == float.MinValue ? null : value;
    }
}
