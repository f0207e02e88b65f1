namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    /// <summary>
    /// A row of a details list.
    /// </summary>
    public interface IInfoItemViewModel
    {
    }
}
