/*
 * Sets up the transactions tab: it attaches row, header and footer view-holder factories to a
 * decorated recycler view, then binds the tab view model as the header and footer context and its
 * Items as the rows, and ties a loading view's visibility to the loading status.
 */
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    public class TransactionsTabView : TabFragment<TransactionsTabViewModel>
    {
        protected override int LayoutId => 2131427972;
        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<TransactionsTabViewModel>, TransactionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.TransactionsRecyclerView);
            recyclerView.SetViewHolderCreator((itemView, context) => new TransactionsRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new TransactionsHeaderRecyclerViewHolder(itemView, context));
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new TransactionsFooterRecyclerViewHolder(itemView, context));
                
            // The header and footer receive the whole tab view model, while each row receives one
            // element of Items.
            bindingSet.BindHeaderContext(recyclerView, vm => vm).BindItemsSource(recyclerView, vm => vm.Items).BindFooterContext(recyclerView, vm => vm);
            bindingSet.BindVisibility(view.FindViewById(2131233008), vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
