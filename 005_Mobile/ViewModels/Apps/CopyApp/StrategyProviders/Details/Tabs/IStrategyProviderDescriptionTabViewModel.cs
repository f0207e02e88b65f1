/*
 * Contract for the description tab, which gives the strategy's description as HTML text.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs
{
    /// <summary>
    /// The strategy's description.
    /// </summary>
    public interface IStrategyProviderDescriptionTabViewModel : ITabViewModel
    {
        string DescriptionAsHtml { get; }
    }
}
