/*
 * Footer row of the edit-watchlist list, bound to IEditWatchlistViewModel. Its single add-symbols
 * button runs AddSymbolsCommand and is enabled only when that command allows it. The button label
 * is not fixed text; it comes from the IBrokerSpecificStringsProvider resolved from the root
 * resolver when the view is localized.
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
	public class EditWatchlistFooterRecyclerViewHolder : BaseRecyclerViewHolder<IEditWatchlistViewModel>
	{
		public EditWatchlistFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IEditWatchlistViewModel>, IEditWatchlistViewModel> bindingSet)
		{
			var addSymbolsButton = view.FindViewById<ImageTextButton>(Resource.Id.addSymbolsButton);

			bindingSet.BindClickAndEnability(addSymbolsButton, vm => vm.AddSymbolsCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			view.FindViewById<ImageTextButton>(Resource.Id.addSymbolsButton).Text = Common.Domain.Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().AddSymbols;
		}
	}
}
