/*
 * Maps a Bbsp level type to an Android line color in two steps. An extension on the level type
 * yields a color resource id, and that id is then resolved through the application context. The
 * converter parameter is ignored.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BbspTargetLevelTypeToLineColorConverter : ValueConverter<BbspLevelType, Color>
	{
		private BbspTargetLevelTypeToLineColorConverter()
		{
		}

		public static readonly BbspTargetLevelTypeToLineColorConverter Instance
			= new BbspTargetLevelTypeToLineColorConverter();

		protected override Color TypedConvert(BbspLevelType value, object? parameter)
		{
			int colorResourceId = value.ToColor();

			Color color = ColorExtensions.ColorFromResourceId(colorResourceId);

			return color;
		}
	}
}
