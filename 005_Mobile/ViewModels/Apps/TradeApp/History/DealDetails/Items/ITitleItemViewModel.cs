/*
 * A detail item that shows only a title.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public interface ITitleItemViewModel : IInfoItemViewModel
    {
        string Title { get; }
    }
}
