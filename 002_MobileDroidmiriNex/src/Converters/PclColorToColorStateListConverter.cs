/*
 * Wraps a Color, converted to an Android color, in a ColorStateList that holds that one color for
 * every view state.
 */
using Android.Content.Res;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;


namespace Mobile.Droid.miriNex.Converters
{
	public static class PclColorToColorStateListConverter
	{
		public static ColorStateList Convert(Color value)
		{
			return ColorStateList.ValueOf(value.ToAndroidColor());
		}
	}
}
