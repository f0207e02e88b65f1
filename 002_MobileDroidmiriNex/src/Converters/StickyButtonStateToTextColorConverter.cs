/*
 * Picks the text color for a sticky button from its state: gray4 when Selected and gray2 for every
 * other state.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StickyButtonStateToTextColorConverter : ValueConverter<StickyButtonState, Color>
	{
		public static readonly StickyButtonStateToTextColorConverter Instance = new();

		private StickyButtonStateToTextColorConverter()
		{
		}

		protected override Color TypedConvert(StickyButtonState value, object parameter)
		{
			return value == StickyButtonState.Selected ? GetColor(Resource.Color.gray4) : GetColor(Resource.Color.gray2);
		}

		/// <summary>
		/// Turns a color resource id into a Color through the ColorFromResourceId extension, which
		/// keeps the ternary above short.
		/// </summary>
		private static Color GetColor(int id)
		{
			return id.ColorFromResourceId();
		}
	}
}
