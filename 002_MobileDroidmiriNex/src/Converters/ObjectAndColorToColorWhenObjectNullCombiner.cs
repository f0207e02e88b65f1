/*
 * Returns the given color only while the bound object is null. Once the object has any value, the
 * result is null and no color is given.
 */
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;
using Core.Framework.Extension.System;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ObjectAndColorToColorWhenObjectNullCombiner : MvxValueCombiner<object?, Color, Color?>
	{
		public static readonly ObjectAndColorToColorWhenObjectNullCombiner Instance = new();

		private ObjectAndColorToColorWhenObjectNullCombiner()
		{
		}

		protected override Color? Convert(object? objectValue, Color colorValue)
		{
			return objectValue == null ? colorValue : null;
		}
	}
}
