/*
 * Footer row holder whose single button runs the view model's add-symbols command and takes its
 * label from the broker-specific strings.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    /// <summary>
    /// Footer row under the watchlist's symbols: a button that adds symbols to it.
    /// </summary>
    public class WatchlistFooterRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistHeaderViewModel>
    {
        public WatchlistFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistHeaderViewModel>, IWatchlistHeaderViewModel> bindingSet)
        {
            // The button is found through the row view passed in, and its enabled state follows
            // whether AddSymbolsCommand can run.
            bindingSet.BindClickAndEnability(view.FindViewById<ImageTextButton>(Resource.Id.watchlistFooterAddSymbolsButton), vm => vm.AddSymbolsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The label is resolved from the root container during localization rather than
            // injected, so the container must be ready before the row is localized.
            view.FindViewById<ImageTextButton>(Resource.Id.watchlistFooterAddSymbolsButton).Text = Common.Domain.Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().AddSymbols;
        }
    }
}
