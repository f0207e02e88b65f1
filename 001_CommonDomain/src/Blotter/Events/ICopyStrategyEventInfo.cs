/*
 * Payload of the strategy-provider blotter entries: the provider's name and id, its account, the
 * ROI series and all-time return rate, the deposit currency, and the minimum investment and fee
 * terms. The two minimums and all three fees are nullable, so each may be absent and must be
 * checked before display.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyStrategyEventInfo
    {
        IReadOnlyList<Roi> Rois { get; }
        decimal AllTimeTwroiRate { get; }
        string StrategyProviderName { get; }
        long StrategyProviderId { get; }
        string DepositCurrency { get; }
        decimal? MinInvestment { get; }
        decimal? MinInvestmentInUsd { get; }
        decimal? ManagementFeeInPercent { get; }
        decimal? PerformanceFeeInPercent { get; }
        decimal? VolumeFee { get; }
        ICIdTraderAccount CIdTraderAccount { get; }
    }
}
