/*
 * Packs a bound boolean and a bound framework color into one tuple, so that a single target can
 * receive both values together. Neither value is altered.
 */
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;
using Core.Framework.Extension.System;
using System;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BooleanAndColorCombiner : MvxValueCombiner<bool, Core.Framework.Extension.System.Color,
		Tuple<bool, Color>>
	{
		public static readonly BooleanAndColorCombiner Instance = new BooleanAndColorCombiner();

		private BooleanAndColorCombiner()
		{
		}

		protected override Tuple<bool, Color> Convert(bool booleanValue, Color colorValue)
		{
			return new Tuple<bool, Color>(booleanValue, colorValue);
		}
	}
}
