/*
 * Turns a pending order kind, which combines the order type with its trade side, into a bitmap.
 * The kind picks a drawable id, and the shared BitmapCache turns that id into the image. It is a
 * static helper for drawing code, not a binding converter.
 */
using System;
using Android.Graphics;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class OrderTypeWithTradeSideToImageConverter
    {
        /// <summary>
        /// A kind without a case throws from GetResourceId before the cache is reached.
        /// </summary>
        public static Bitmap ToBitmap(PendingOrderTypeWithTradeSide value)
        {
            return BitmapCache.GetByResourceId(GetResourceId(value));
        }


        private static int GetResourceId(PendingOrderTypeWithTradeSide value)
        {
            // Six kinds map one to one to drawables, so SellStopLimit gives orders_sellstoplimit.
            // The default case throws ArgumentOutOfRangeException carrying the unexpected value.
            switch (value)
            {
                case PendingOrderTypeWithTradeSide.BuyLimit:
                    return Resource.Drawable.orders_buylimit;

                case PendingOrderTypeWithTradeSide.BuyStop:
                    return Resource.Drawable.orders_buystop;

                case PendingOrderTypeWithTradeSide.BuyStopLimit:
                    return Resource.Drawable.orders_buystoplimit;

                case PendingOrderTypeWithTradeSide.SellLimit:
                    return Resource.Drawable.orders_selllimit;

                case PendingOrderTypeWithTradeSide.SellStop:
                    return Resource.Drawable.orders_sellstop;

                case PendingOrderTypeWithTradeSide.SellStopLimit:
                    return Resource.Drawable.orders_sellstoplimit;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
