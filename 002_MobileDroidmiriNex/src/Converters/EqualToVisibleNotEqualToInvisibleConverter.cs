/*
 * Shows a view only when the bound value equals the binding parameter.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class EqualToVisibleNotEqualToInvisibleConverter : ValueConverter<object, ViewStates>
	{
		public static readonly EqualToVisibleNotEqualToInvisibleConverter Instance = new EqualToVisibleNotEqualToInvisibleConverter();

		private EqualToVisibleNotEqualToInvisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(object value, object parameter)
		{
			// object.Equals accepts nulls, so a null value and a null parameter count as equal; a
			// mismatch gives Invisible, which keeps the view's layout space.
			return object.Equals(value, parameter) ? ViewStates.Visible : ViewStates.Invisible;
		}
	}
}
