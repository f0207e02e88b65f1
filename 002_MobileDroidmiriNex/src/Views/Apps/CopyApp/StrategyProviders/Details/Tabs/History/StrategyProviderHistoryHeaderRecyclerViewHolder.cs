/*
 * Fills the column headers of the history list with localized captions. It creates no view-model
 * bindings and overrides only Localize. The symbol header text comes from a broker-specific
 * strings provider, while the other headers use MobileStrings entries.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder
    {
        public StrategyProviderHistoryHeaderRecyclerViewHolder(
            View itemView,
            IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView ColumnHeaderSymbol => FindViewById<TextView>(Resource.Id.ColumnHeaderSymbol);
        private TextView ColumnHeaderSide => FindViewById<TextView>(Resource.Id.ColumnHeaderSide);
        private TextView ColumnHeaderSize => FindViewById<TextView>(Resource.Id.ColumnHeaderSize);
        private TextView ColumnHeaderNetPl => FindViewById<TextView>(Resource.Id.ColumnHeaderNetPl);
        private TextView ColumnHeaderOpeningTime => FindViewById<TextView>(Resource.Id.ColumnHeaderOpeningTime);
        private TextView ColumnHeaderClosingTime => FindViewById<TextView>(Resource.Id.ColumnHeaderClosingTime);

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The provider is resolved through RootResolver on every Localize call, so the symbol
            // caption follows whichever IBrokerSpecificStringsProvider is registered at that
            // moment.
            ColumnHeaderSymbol.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            // Symbol, Side, Size and NetPl are written without null checks, so any layout bound to
            // this holder must contain those four views.
            ColumnHeaderSide.Text = MobileStrings.Side;
            ColumnHeaderSize.Text = MobileStrings.Size;
            ColumnHeaderNetPl.Text = MobileStrings.NetPL;

            // The opening and closing time headers are optional. With these null checks, a header
            // layout that lacks either column can still use this holder without failing.
            if (ColumnHeaderOpeningTime != null)
            {
                ColumnHeaderOpeningTime.Text = MobileStrings.OpeningTime;
            }
            if (ColumnHeaderClosingTime != null)
            {
                ColumnHeaderClosingTime.Text = MobileStrings.ClosingTime;
            }
        }
    }
}
