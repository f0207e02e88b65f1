/*
 * Analytics record of removing an equity stop loss from a copied strategy. It describes the
 * strategy by provider id, creation time, ROI, leverage, deposit currency and live flag. It also
 * records the method used, the follower's equity and the last stop-loss value, both in the
 * follower's currency. Positional callers must pass creationUtcTime second.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic.Events.Copy
{
	public class StrategyEquityStopLossRemovedEvent : IAnalyticEvent
	{
		public StrategyEquityStopLossRemovedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage, string depositCurrency,
			bool isLive, string method, decimal equityInFollowerCurrency, decimal lastEquityStopLossValueInFollowerCurrency)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			Method = method;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			LastEquityStopLossValueInFollowerCurrency = lastEquityStopLossValueInFollowerCurrency;
			CreationUtcTime = creationUtcTime;
		}

		public long StrategyProviderId { get; }
		public decimal Roi { get; }
		public decimal Leverage { get; }
		public DateTime CreationUtcTime { get; }
		public string DepositCurrency { get; }
		public bool IsLive { get; }
		public string Method { get; }
		public decimal EquityInFollowerCurrency { get; }
		public decimal LastEquityStopLossValueInFollowerCurrency { get; }
	}
}
