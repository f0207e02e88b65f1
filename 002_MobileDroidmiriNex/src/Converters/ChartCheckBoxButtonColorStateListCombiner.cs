/*
 * Builds a ColorStateList for a chart check box from a checked color and an unchecked framework
 * color, converting each one to an Android color.
 */
using Android.Content.Res;
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;
using Mobile.Droid.miriNex.Extensions;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ChartCheckBoxButtonColorStateListCombiner : MvxValueCombiner<Core.Framework.Extension.System.Color, Core.Framework.Extension.System.Color, ColorStateList>
	{
		public static readonly ChartCheckBoxButtonColorStateListCombiner Instance = new ChartCheckBoxButtonColorStateListCombiner();

		private ChartCheckBoxButtonColorStateListCombiner()
		{
		}

		protected override ColorStateList Convert(Core.Framework.Extension.System.Color checkedColor, Core.Framework.Extension.System.Color uncheckedColor)
		{
			// A negated attribute matches a view where that state is absent. The first matching
			// row wins, so these two rows together cover every state.
			int[][] states = new[]
			{
				new[] { global::Android.Resource.Attribute.StateChecked },
				new[] { -global::Android.Resource.Attribute.StateChecked },
			};
			// These colors are index-aligned with the state rows above: entry 0 is for checked and
			// entry 1 is for unchecked.
			int[] colors = new int[]
			{
				(int)checkedColor.ToAndroidColor(),
				(int)uncheckedColor.ToAndroidColor(),
			};

			ColorStateList colorStateList = new ColorStateList(states, colors);

			return colorStateList;
		}
	}
}
