using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// A tab listing price alerts, with a note when they cannot be edited.
    /// </summary>
    public interface IPriceAlertsTabViewModel : ITabViewModel
    {
        IPriceAlertsListViewModel ListViewModel { get; }

        /// <summary>Null or empty when there is nothing to tell.</summary>
        string TabInfoMessage { get; }
    }
}
