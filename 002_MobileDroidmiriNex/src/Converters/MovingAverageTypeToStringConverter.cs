/*
 * Displays a moving average type by its enum member name through ToString, with no lookup or
 * localization. The parameter is ignored.
 */
using Common.Indicators.Internals;
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class MovingAverageTypeToStringConverter : ValueConverter<MovingAverageType, string>
	{
		public static readonly MovingAverageTypeToStringConverter Instance = new MovingAverageTypeToStringConverter();

		private MovingAverageTypeToStringConverter()
		{

		}

		protected override string TypedConvert(MovingAverageType value, object? parameter)
		{
			return value.ToString();
		}
	}
}
