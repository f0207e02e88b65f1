/*
 * Immutable analytic event describing a strategy provider when copying is restarted: its id,
 * creation time, ROI, leverage, deposit currency, live flag and follower-currency equity.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class CopyingRestartedEvent : IAnalyticEvent
	{
		/// <summary>
		/// Arguments are positional, and creationUtcTime comes second even though its property is
		/// declared fourth.
		/// </summary>
		public CopyingRestartedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
			string depositCurrency, bool isLive, decimal equityInFollowerCurrency)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			CreationUtcTime = creationUtcTime;
		}

		public long StrategyProviderId { get; }

		public decimal Roi { get; }

		public decimal Leverage { get; }
		
		public DateTime CreationUtcTime { get; }
		
		public string DepositCurrency { get; }
		
		public bool IsLive { get; }

		public decimal EquityInFollowerCurrency { get; }
	}
}
