/*
 * Narrows the new-order tab fragment base to view models that also implement the market order tab
 * interface, adding no members.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder {
    #region using

    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
    using Mobile.ViewModels.Base;

    #endregion

    public abstract class NewMarketOrderTabViewBase<TNewOrderTabViewModel> : NewOrderTabFragmentBase<TNewOrderTabViewModel> where TNewOrderTabViewModel : class, IViewModel, INewMarketOrderTabViewModelBase {
    }
}
