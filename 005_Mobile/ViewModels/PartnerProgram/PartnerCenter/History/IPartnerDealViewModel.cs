/*
 * One rewarded deal of a referral as the history tab lists it: time, account, symbol, volume and
 * reward.
 */
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    public interface IPartnerDealViewModel
    {
        DateTime ExecutionTime { get; }

        long Account { get; }

        decimal Volume { get; }

        decimal Reward { get; }

        string SymbolName { get; }
    }
}
