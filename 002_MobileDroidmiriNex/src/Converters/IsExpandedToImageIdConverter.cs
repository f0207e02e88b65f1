/*
 * Picks one of two image ids from an expanded flag: true gives the first and false the second. Its
 * default constructor is public, so instances other than Instance can be created.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class IsExpandedToImageIdConverter : ValueConverter<bool, int>
	{
		public static readonly IsExpandedToImageIdConverter Instance = new IsExpandedToImageIdConverter ();

		protected override int TypedConvert(bool value, object parameter)
		{
            return value 
                ? 2131165861 
                : 2131165863;
		}
	}
}
