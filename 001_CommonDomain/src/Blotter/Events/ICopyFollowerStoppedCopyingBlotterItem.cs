/*
 * Blotter entry for a follower stopping copying. Unlike the other follower entries, it carries no
 * amount, no investment currency and no digit count. It keeps the live total, the return rate and
 * ROI series, the provider and the follower's environment.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowerStoppedCopyingBlotterItem : IBlotterItem
    {
        ICIdTraderAccount TraderAccount { get; }
        string StrategyProviderName { get; }
        IReadOnlyList<Roi> Rois { get; }
        string FollowerNickname { get; }
        decimal TotalLiveInvestedFunds { get; }
        long StrategyProviderId { get; }
        decimal AllTimeTwroiRate { get; }
        EnvironmentType FollowerEnvironmentType { get; }
    }
}
