/*
 * Hosts the partner transactions tab: it sets up a DecoratedRecyclerView whose rows use
 * PartnerTransactionCollectionRecyclerViewHolder and whose header uses
 * PartnerTransactionCollectionHeaderRecyclerViewHolder, then binds the list to Transactions.
 * Localize adds a fixed localized note from the layout.
 */
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.WeakSubscription;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
	public class PartnerTransactionCollectionTabView : TabFragment<PartnerTransactionCollectionViewModel>
	{
		protected override int LayoutId => Resource.Layout.PartnerTransactionCollectionTabView;

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<PartnerTransactionCollectionViewModel>, PartnerTransactionCollectionViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var recycler_view = view.FindViewById<DecoratedRecyclerView>(Resource.Id.RecyclerView);
			// Rows are created without a background color id, so that optional constructor
			// argument stays null.
			recycler_view.SetViewHolderCreator((itemView, context) => new PartnerTransactionCollectionRecyclerViewHolder(itemView, context));
			recycler_view.SetHeaderViewHolderCreator((itemView, context) => new PartnerTransactionCollectionHeaderRecyclerViewHolder(itemView, context));
			bindingSet.BindProperty(recycler_view, v => v.ItemsSource, vm => vm.Transactions);
			// Binding HeaderDataContext to the view model itself, rather than to an item, gives
			// the header holder the whole tab view model as its data context.
			bindingSet.BindProperty(recycler_view, v => v.HeaderDataContext, vm => vm);
		}

		protected override void Localize(Android.Views.View view)
		{
			base.Localize(view);
			view.FindViewById<Android.Widget.TextView>(Resource.Id.note_text_view).Text =
			    MobileStrings.ParentTransactionsTabView_Note;
		}
	}
}
