/*
 * A shared base fragment for orders tabs that fills one decorated recycler view. The list gets
 * separate view holders for the header, for each order row and for the footer. Header and footer
 * are bound to the whole view model, while rows come from Items. A busy container follows the
 * nested LoadingStatusViewModel. Subclasses only supply the view model type.
 */
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Instrumentation;
using MvvmCross.Binding.Droid.BindingContext;
using Core.Framework.Extension.Exceptions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public abstract class OrdersTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IOrdersTabViewModel
    {
        protected override int LayoutId => Resource.Layout.fragment_orders_tab;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // NotNull is applied to the lookup because every binding below depends on this
            // recycler view.
            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerview).NotNull();
            recyclerView.SetViewHolderCreator((itemView, context) =>
            {
                return new OrdersRecyclerViewHolder(itemView, context);
            });
            recyclerView.SetHeaderViewHolderCreator((itemView, context) =>
            {
                return new OrdersHeaderRecyclerViewHolder(itemView, context);
            });
            recyclerView.SetFooterViewHolderCreator((itemView, context) =>
            {
                return new OrdersFooterRecyclerViewHolder(itemView, context);
            });
            // Header and footer get the view model itself as context, so the footer holder can
            // bind CancelAllCommand and IsCancelAllVisible directly.
            bindingSet
                .BindHeaderContext(recyclerView, vm => vm)
                .BindItemsSource(recyclerView, vm => vm.Items)
                .BindFooterContext(recyclerView, vm => vm);

            //Loading status.
            bindingSet
                .BindVisibility(view.FindViewById(Resource.Id.IsBusyContainer), vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
