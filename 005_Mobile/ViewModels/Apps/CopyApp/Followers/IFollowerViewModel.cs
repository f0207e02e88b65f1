using System.Collections.Generic;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// One copying of a strategy in the list of copyings, with its action menu.
    /// </summary>
    public interface IFollowerViewModel : IViewModel
    {
        long Id { get; }

        string StrategyProviderName { get; }

        string EquityText { get; }

        ValueViewModel<decimal?> ReturnOnInvestmentViewModel { get; }

        CopyingStatus CopyingStatus { get; }

        string CopyingStatusDescription { get; }

        bool IsCollateralOver { get; }

        bool StrategyProviderHasStoppedOrDeleted { get; }

        IEnumerable<IViewModel> ActionMenuItems { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
