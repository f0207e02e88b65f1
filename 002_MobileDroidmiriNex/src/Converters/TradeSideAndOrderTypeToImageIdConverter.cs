using System;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="TradeSideAndOrderType"/> to image resource id.
    /// </summary>
    public sealed class TradeSideAndOrderTypeToImageIdConverter: ValueConverter<TradeSideAndOrderType, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="TradeSideAndOrderTypeToImageIdConverter"/>.
        /// </summary>
        public static readonly TradeSideAndOrderTypeToImageIdConverter Instance = new TradeSideAndOrderTypeToImageIdConverter();

        /// <summary>
        /// The side is checked first and picks which order-type table is used; an unknown side
        /// throws.
        /// </summary>
        protected override int TypedConvert(TradeSideAndOrderType value, object parameter)
        {
            var tradeSide = value.TradeSide;
            var orderType = value.OrderType;

            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return GetImageIdForBuy(orderType);

                case TradeSide.Sell:
                    return GetImageIdForSell(orderType);

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }


        /// <summary>
        /// Gets image id for "sell" operations and specified <see cref="OrderType"/>.
        /// </summary>
        /// <param name="orderType">The order type.</param>
        /// <returns>Image id.</returns>
        private static int GetImageIdForSell(OrderType orderType)
        {
            // Limit, Stop and StopLimit get their own icons; any other order type falls back to
            // the market sell icon.
            switch (orderType)
            {
                case OrderType.Limit:
                    return Resource.Drawable.ic_limit_sell_new_type;

                case OrderType.Stop:
                    return Resource.Drawable.ic_stop_sell_new_type;

                case OrderType.StopLimit:
                    return Resource.Drawable.ic_stop_limit_sell_new_type;

                // Falls back instead of throwing, so market orders and any new order type still
                // show an icon.
                default:
                    return Resource.Drawable.ic_market_sell;
            }
        }

        /// <summary>
        /// Gets image id for "buy" operations and specified <see cref="OrderType"/>
        /// </summary>
        /// <param name="orderType">The order type.</param>
        /// <returns>Image id.</returns>
        private static int GetImageIdForBuy(OrderType orderType)
        {
            // Mirrors the sell table; any other order type falls back to the market buy icon.
            switch (orderType)
            {
                case OrderType.Limit:
                    return Resource.Drawable.ic_limit_buy_new_type;

                case OrderType.Stop:
                    return Resource.Drawable.ic_stop_buy_new_type;

                case OrderType.StopLimit:
                    return Resource.Drawable.ic_stop_limit_buy_new_type;

                default:
                    return Resource.Drawable.ic_market_buy;
            }
        }
    }
}
