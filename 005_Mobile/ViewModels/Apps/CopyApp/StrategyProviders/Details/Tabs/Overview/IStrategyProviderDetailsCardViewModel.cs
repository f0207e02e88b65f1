/*
 * Contract for the strategy details card: the main details view model and a USD currency code.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The strategy's account and fees.
    /// </summary>
    public interface IStrategyProviderDetailsCardViewModel : INotifyPropertyChanged
    {
        IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        string UsdCurrencyCode { get; }
    }
}
