/*
 * Fills in the column titles of the positions list header, which has no bindings and gets its text
 * only in Localize. The symbol and profit titles come from a broker-specific strings provider
 * resolved from RootResolver, and the size, side, price and entry-time titles come from the shared
 * mobile strings. Each title view is optional, and any view the inflated layout lacks is skipped.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class
        PositionsHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPositionsTabViewModel>
    {
        public PositionsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            // Base localization runs first, and the header titles are set after it.
            base.Localize(view);

            // Resolved again on every Localize call, not stored on the holder.
            var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();

            // header
            var symbolHeaderTextView = view.FindViewById<TextView>(Resource.Id.symbolHeaderTextView);
            // Header layouts differ in their columns, so a missing view comes back null and its
            // title is not set.
            if (symbolHeaderTextView != null)
            {
                symbolHeaderTextView.Text = brokerSpecificStringsProvider.Symbol;
            }

            var sizeHeaderTextView = view.FindViewById<TextView>(Resource.Id.sizeHeaderTextView);
            if (sizeHeaderTextView != null)
            {
                sizeHeaderTextView.Text = LocalizedStrings.MobileStrings.Size;
            }

            var typeHeaderTextView = view.FindViewById<TextView>(Resource.Id.typeHeaderTextView);
            if (typeHeaderTextView != null)
            {
                // The column id says type, but the title it gets is the localized Side string.
                typeHeaderTextView.Text = LocalizedStrings.MobileStrings.Side;
            }

            var profitHeaderTextView = view.FindViewById<TextView>(Resource.Id.profitHeaderTextView);
            if (profitHeaderTextView != null)
            {
                // The profit title comes from the broker provider, not from LocalizedStrings, so
                // it can differ from broker to broker.
                profitHeaderTextView.Text = brokerSpecificStringsProvider.PositionProfitTitle;
            }

            var priceHeaderTextView = view.FindViewById<TextView>(Resource.Id.priceHeaderTextView);
            if (priceHeaderTextView != null)
            {
                priceHeaderTextView.Text = LocalizedStrings.MobileStrings.Price;
            }

            var entryTimeHeaderTextView = view.FindViewById<TextView>(Resource.Id.entryTimeHeaderTextView);
            if (entryTimeHeaderTextView != null)
            {
                entryTimeHeaderTextView.Text = LocalizedStrings.MobileStrings.EntryTime;
            }
        }
    }
}
