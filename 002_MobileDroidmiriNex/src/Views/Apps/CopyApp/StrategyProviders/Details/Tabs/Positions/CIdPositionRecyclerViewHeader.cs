/*
 * Header row for the positions list. It binds no view model and only sets fixed column titles when
 * localized. The symbol title comes from a broker-specific strings provider and the rest from
 * shared mobile strings. The same header class serves layouts with or without the price and
 * entry-time columns.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    public sealed class CIdPositionRecyclerViewHeader : BaseRecyclerViewHolder
    {
        public CIdPositionRecyclerViewHeader(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView SymbolNameTextView => FindViewById<AppCompatTextView>(Resource.Id.Header_SymbolNameTextView);
        /// <summary>
        /// Despite its name, this header cell is a text label that holds the side title, while the
        /// matching row cell shows an image.
        /// </summary>
        private TextView TradeSideImageView => FindViewById<AppCompatTextView>(Resource.Id.Header_TradeSideImageView);
        private TextView SizeTextView => FindViewById<AppCompatTextView>(Resource.Id.Header_SizeTextView);
        private TextView ProfitTextView => FindViewById<AppCompatTextView>(Resource.Id.Header_ProfitTextView);
        private TextView PriceTextView => FindViewById<AppCompatTextView>(Resource.Id.Header_PriceTextView);
        private TextView EntryTimeTextView => FindViewById<AppCompatTextView>(Resource.Id.Header_EntryTimeTextView);

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The provider is resolved from the root container on every Localize call, not
            // injected, so the container must already be set up when the header is created.
            var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();

            SymbolNameTextView.Text = brokerSpecificStringsProvider.Symbol;
            SizeTextView.Text = MobileStrings.Size;
            TradeSideImageView.Text = MobileStrings.Side;
            ProfitTextView.Text = MobileStrings.NetPL;
            
            // FindViewById returns null when the layout has no view with this id. These checks let
            // a narrower layout omit the price and entry-time columns without failing.
            if (PriceTextView != null)
                PriceTextView.Text = MobileStrings.Price;

            if (EntryTimeTextView != null)
                EntryTimeTextView.Text = MobileStrings.EntryTime;
        }
    }
}
