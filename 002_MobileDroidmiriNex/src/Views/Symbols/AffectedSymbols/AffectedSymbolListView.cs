/*
 * Lists affected symbols in a full-screen recycler view whose rows are bound to the view model's
 * Items. Each row is built as an AffectedSymbolViewHolder.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
	public class AffectedSymbolListView : BaseFullScreenFragment<AffectedSymbolListViewModel>
	{
		protected override int LayoutId { get; } = Resource.Layout.AffectedSymbolListView;

		private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// The holder factory is registered after the base layout setup, when the recycler view
			// can be found.
			RecyclerView.SetViewHolderCreator((itemView, context) => new AffectedSymbolViewHolder(itemView, context));
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AffectedSymbolListViewModel>, AffectedSymbolListViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindItemsSource(RecyclerView, vm => vm.Items);
		}
	}
}
