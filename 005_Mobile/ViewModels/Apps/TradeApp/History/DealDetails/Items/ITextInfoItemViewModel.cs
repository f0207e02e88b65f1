/*
 * A detail item showing a header text and a value of any type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public interface ITextInfoItemViewModel : IInfoItemViewModel
    {
        string Header { get; }

        object Value { get; }
    }
}
