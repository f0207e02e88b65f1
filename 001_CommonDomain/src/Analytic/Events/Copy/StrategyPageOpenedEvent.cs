/*
 * Analytics record of opening a strategy page. It captures the strategy's provider id, creation
 * time, ROI, leverage, deposit currency and live flag. In the constructor, creationUtcTime comes
 * second, right after the provider id.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic.Events.Copy
{
	public class StrategyPageOpenedEvent : IAnalyticEvent
	{
		public StrategyPageOpenedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage, string depositCurrency, bool isLive)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			CreationUtcTime = creationUtcTime;
		}

		public long StrategyProviderId { get; }
		public decimal Roi { get; }
		public decimal Leverage { get; }
		public DateTime CreationUtcTime { get; }
		public string DepositCurrency { get; }
		public bool IsLive { get; }
	}
}
