/*
 * Contract for rows about a follower of the user's strategy. It exposes the user's environment and
 * the follower's separately, the strategy's all-time rate and ROI list, the investor's nickname,
 * total live funds and a details command.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// An event of a follower of the user's strategy.
    /// </summary>
    public interface ICopyFollowerItemViewModel : IBlotterItemViewModel
    {
        EnvironmentType EnvironmentType { get; }

        EnvironmentType FollowerEnvironmentType { get; }

        decimal? AllTimeTwroiRate { get; }

        IReadOnlyList<Roi> Rois { get; }

        string InvestorNickname { get; }

        string TotalLiveInvestedFunds { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
