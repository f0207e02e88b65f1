/*
 * Maps a trade side to a buy or sell color resource id and resolves that id to an Android color.
 * Any side other than Buy or Sell throws.
 */
using System;
using Android.Graphics;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class TradeSideExtensions
	{
		public static Color ToColor(this TradeSide tradeSide)
		{
			int colorsId = tradeSide.ToColorId();

			Color color = ColorExtensions.ColorFromResourceId(colorsId);

			return color;
		}

		public static int ToColorId(this TradeSide tradeSide)
		{
			switch (tradeSide)
			{
				case TradeSide.Buy:
					return Resource.Color.buy_or_sell_button_buy_side;
				case TradeSide.Sell:
					return Resource.Color.buy_or_sell_button_order_sell_side;
				default:
					throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
			}
		}
	}
}
