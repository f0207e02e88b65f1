/*
 * Fills the fixed column captions of the price-alerts list header; there are no view model
 * bindings, only localized text set in Localize.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    public class PriceAlertsHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public PriceAlertsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The symbol caption comes from a broker-specific strings provider resolved from the
            // root container on each localization, unlike the other captions, which come from
            // MobileStrings.
            Symbol.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            Condition.Text = MobileStrings.PriceAlerts_Condition;
            Price.Text = MobileStrings.Price;
        }

        /// <summary>
        /// Each caption view is found by id on every access.
        /// </summary>
        private TextView Symbol => ItemView.FindViewById<TextView>(2131231680);
        private TextView Condition => ItemView.FindViewById<TextView>(2131231671);
        private TextView Price => ItemView.FindViewById<TextView>(2131231675);
    }
}
