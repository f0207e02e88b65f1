/*
 * Maps a boolean to a view alpha. False gives a half-transparency alpha read from a dimension
 * resource, and true gives a fully opaque 1.
 */
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class InvertedBoolToHalfTransparentConverter : ValueConverter<bool, float>
	{
		public static readonly InvertedBoolToHalfTransparentConverter Instance = new InvertedBoolToHalfTransparentConverter();

		private readonly float _alpha;

		private InvertedBoolToHalfTransparentConverter()
		{
			// The resource is read once, when the shared instance is created, so the application
			// context must already be available at that point.
			var androidTypedValue = new Android.Util.TypedValue();
			Android.App.Application.Context.Resources?.GetValue(Resource.Dimension.half_transparency_alpha, androidTypedValue, true);
			_alpha = androidTypedValue.Float;
		}

		protected override float TypedConvert(bool value, object? parameter)
		{
			float alpha = value == false
				? _alpha
				: 1f;

			return alpha;
		}
	}
}
