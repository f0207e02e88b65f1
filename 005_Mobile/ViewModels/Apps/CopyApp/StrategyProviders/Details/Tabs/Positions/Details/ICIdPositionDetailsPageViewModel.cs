/*
 * Contract of the page a tapped position opens: a loading flag and two separately bindable cards,
 * one for the position's identity and one for its unrealized profit and charges.
 */
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.UnrealizedProfitAndLoss;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
    /// <summary>
    /// Details of a strategy's position.
    /// </summary>
    public interface ICIdPositionDetailsPageViewModel : INavigatableViewModel
    {
        bool IsLoading { get; }

        ICIdPositionDetailsInfoCardViewModel InfoCardViewModel { get; }

        ICIdPositionDetailsUnrealizedPnLViewModel UnrealizedProfitAndLossViewModel { get; }
    }
}
