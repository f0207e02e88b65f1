/*
 * Maps a bool to a trade button color: true gives the bid resource color and false the ask one,
 * both resolved through ColorFromResourceId.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SymbolTradeButtonColorConverter : ValueConverter<bool, Color>
	{
		public static readonly SymbolTradeButtonColorConverter Instance = new();

		private SymbolTradeButtonColorConverter()
		{
		}

		protected override Color TypedConvert(bool value, object parameter)
		{
			return value ? Resource.Color.bid.ColorFromResourceId() : Resource.Color.ask.ColorFromResourceId();
		}
	}
}
