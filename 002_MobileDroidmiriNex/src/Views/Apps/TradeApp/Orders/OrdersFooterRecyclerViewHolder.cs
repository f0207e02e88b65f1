/*
 * The footer row of the orders list binds against the tab's view model itself. Its cancel-all
 * button runs CancelAllCommand, and the whole footer is hidden when IsCancelAllVisible is false.
 * The button label is set once in Localize from the localized strings, not through a binding.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class OrdersFooterRecyclerViewHolder : BaseRecyclerViewHolder<OrdersTabViewModelBase>
    {
        public OrdersFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        #region Properties

        private Button CancelAllButton => this.FindViewById<Button>(Resource.Id.cancelAllButton);

        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<OrdersTabViewModelBase>, OrdersTabViewModelBase> bindingSet)
        {
            bindingSet
                .BindClickAndEnability(CancelAllButton, vm => vm.CancelAllCommand)
                .BindVisibility(view, vm => vm.IsCancelAllVisible, Converters.TrueToVisibleFalseToGoneConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The label is assigned after the base localization has run.
            this.CancelAllButton.Text = Mobile.LocalizedStrings.MobileStrings.CancelAll;
        }
    }
}
