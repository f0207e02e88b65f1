/*
 * Supplies the header row of the market depth list. The holder binds no data. It only fills the
 * four column captions with localized text: volume and bid on one side, ask and volume on the
 * other.
 */
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IMarketDepthItemViewModel>
    {
        public MarketDepthHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Runs after the base localization. Both volume columns get the same Volume caption, so
        /// only the price captions tell the bid side from the ask side.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            BidVolumeHeader.Text = MobileStrings.Volume;
            BidPriceHeader.Text = MobileStrings.Bid;
            AskPriceHeader.Text = MobileStrings.Ask;
            AskVolumeHeader.Text = MobileStrings.Volume;
        }

        /// <summary>
        /// Each caption is looked up by resource id on every access rather than held in a field.
        /// </summary>
        private TextView BidVolumeHeader => FindViewById<TextView>(Resource.Id.market_depth_bid_volume_header);
        private TextView BidPriceHeader => FindViewById<TextView>(Resource.Id.market_depth_bid_price_header);
        private TextView AskPriceHeader => FindViewById<TextView>(Resource.Id.market_depth_ask_price_header);
        private TextView AskVolumeHeader => FindViewById<TextView>(Resource.Id.market_depth_ask_volume_header);
    }
}
