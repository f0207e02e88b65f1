/*
 * Holds the two integers that a boolean maps to, one for each value.
 */
using Android.Graphics;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed record BoolToIntConverterValues(int TrueValue, int FalseValue);
}
