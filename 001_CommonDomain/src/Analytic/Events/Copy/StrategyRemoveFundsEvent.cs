/*
 * Analytics record of removing funds from a copied strategy. The provider id, the deleted flag,
 * the method and the amount in follower currency are required. The strategy details and follower
 * equity are optional and default to null, so the record can be built without them. Consumers must
 * handle null for each of these optional values.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic.Events.Copy
{
	public class StrategyRemoveFundsEvent : IAnalyticEvent
	{
		public StrategyRemoveFundsEvent(long strategyProviderId, bool strategyDeleted, string method, decimal amountInFollowerCurrency, DateTime? creationUtcTime = null,
			decimal? roi = null, decimal? leverage = null, string depositCurrency = null, bool? isLive = null, decimal? equityInFollowerCurrency = null)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			Method = method;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			AmountInFollowerCurrency = amountInFollowerCurrency;
			StrategyDeleted = strategyDeleted;
			CreationUtcTime = creationUtcTime;
		}

		public long StrategyProviderId { get; }
		public bool StrategyDeleted { get; }
		public string Method { get; }
		public decimal AmountInFollowerCurrency { get; }
		public decimal? Roi { get; }
		public decimal? Leverage { get; }
		public DateTime? CreationUtcTime { get; }
		public string DepositCurrency { get; }
		public bool? IsLive { get; }
		public decimal? EquityInFollowerCurrency { get; }
	}
}
