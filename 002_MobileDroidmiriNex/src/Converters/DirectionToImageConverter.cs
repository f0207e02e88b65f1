/*
 * Picks an up or down arrow drawable from the sign of a nullable direction value.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class DirectionToImageConverter : ValueConverter<int?, int>
{
	public static readonly DirectionToImageConverter Instance = new ();

	private DirectionToImageConverter()
	{
	}

	protected override int TypedConvert(int? value, object parameter)
	{
		// Null yields 0 rather than a drawable id; zero counts as non-negative, so 0 shows up and
		// -1 shows down.
		if (value is null)
		{
			return 0;
		}

		return value >= 0 ? Resource.Drawable.up : Resource.Drawable.down;
	}
}
