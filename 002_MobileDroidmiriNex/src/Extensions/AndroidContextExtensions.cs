/*
 * Obtains styled attributes for a context after sorting the requested attribute ids, and returns a
 * struct that forwards typed reads to the wrapped TypedArray. The struct is meant for a using
 * block: read values with the getters, then Dispose recycles the array, so no getter may run after
 * disposal. Indexes passed to the getters refer to positions in the sorted id array.
 */
using System;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using JavaObject = Java.Lang.Object;
using JavaString = Java.Lang.String;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AndroidContextExtensions
    {
        // don't forget to dispose DisposableTypedArray
        [Obsolete("Use explicit view properties in C# code instead of attributes in XML.")]
        public static DisposableTypedArray ObtainUnsortedStyledAttributes(
            this Context context,
            IAttributeSet set,
            int[] attrs)
        {
            // Sorts the caller's array in place, so the caller's own array ends up ascending too;
            // e.g. ids {30, 10, 20} become {10, 20, 30}, and index 0 then reads attribute 10.
            Array.Sort(attrs);
            return new DisposableTypedArray(context.ObtainStyledAttributes(set, attrs));
        }

        public readonly struct DisposableTypedArray : IDisposable
        {
            public DisposableTypedArray(TypedArray array)
            {
                Array = array;
            }

            public TypedArray Array { get; }

            public int GetInt(int index, int defaultValue)
            {
                return Array.GetInt(index, defaultValue);
            }

            public int GetInteger(int index, int defaultValue)
            {
                return Array.GetInteger(index, defaultValue);
            }

            public TEnum GetEnum<TEnum>(int index, TEnum defaultValue)
                where TEnum : struct, IComparable, IFormattable, IConvertible
            {
                // Uses -1 as the "not set" marker, so an enum member whose value is -1 can never
                // be returned, only the default. The boxed int is unboxed straight into TEnum,
                // which succeeds only when TEnum's underlying type is int; e.g. a stored 2 yields
                // (TEnum)2.
                var value = GetInteger(index, -1);
                if (value != -1)
                {
                    return (TEnum) (object) value;
                }

                return defaultValue;
            }

            public int GetResourceId(int index, int defaultValue)
            {
                return Array.GetResourceId(index, defaultValue);
            }

            public float GetDimension(int index, int defaultValue)
            {
                return Array.GetDimension(index, defaultValue);
            }

            public string? GetText(int index)
            {
                return Array.GetText(index);
            }

            public Color GetColor(int dateTimeLineViewForegroundColor, int i)
            {
                return Array.GetColor(dateTimeLineViewForegroundColor, i);
            }

            public string? GetString(int index)
            {
                return Array.GetString(index);
            }

            public bool GetBoolean(int index, bool defaultValue = false)
            {
                return Array.GetBoolean(index, defaultValue);
            }

            public float? GetNullableFloatDimension(int index)
            {
                return Array.GetNullableFloatDimension(index);
            }

            public int GetDimensionPixelOffset(int index, int defaultValue = 0)
            {
                return Array.GetDimensionPixelOffset(index, defaultValue);
            }

            public void Dispose()
            {
                Array.Recycle();
            }
        }
    }
}
