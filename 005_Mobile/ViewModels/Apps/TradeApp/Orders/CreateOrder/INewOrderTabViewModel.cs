using Common.Domain.Traders;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// One kind of new order (market, limit, stop, stop limit) with the button that places it.
    /// </summary>
    public interface INewOrderTabViewModel : ITabViewModel
    {
        TradeSide TradeSide { get; set; }

        IMobileCommand PlaceOrderCommand { get; }

        IValueViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }
    }
}
