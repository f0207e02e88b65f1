/*
 * Inverts a boolean into a view state. True hides the view with Gone, which also frees its layout
 * space, and false makes it Visible.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class FalseToVisibleTrueToGoneConverter : ValueConverter<bool, ViewStates>
	{
		public static readonly FalseToVisibleTrueToGoneConverter Instance = new FalseToVisibleTrueToGoneConverter();

		private FalseToVisibleTrueToGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(bool value, object? parameter)
		{
			var viewState = value ? ViewStates.Gone : ViewStates.Visible;

			return viewState;
		}
	}
}
