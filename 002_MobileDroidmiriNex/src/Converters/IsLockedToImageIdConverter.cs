/*
 * Picks a lock drawable resource id from a locked flag. The bound parameter is ignored.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class IsLockedToImageIdConverter : ValueConverter<bool, int>
	{
		public static readonly IsLockedToImageIdConverter Instance = new IsLockedToImageIdConverter();

		private IsLockedToImageIdConverter()
		{
		}

		protected override int TypedConvert(bool value, object? parameter)
		{
			// True maps to lock_closed and false to lock_open.
			return value ? Resource.Drawable.lock_closed : Resource.Drawable.lock_open;
		}
	}
}
