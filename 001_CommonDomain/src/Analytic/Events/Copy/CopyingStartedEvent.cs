/*
 * Immutable analytic event describing a strategy provider when copying starts; it holds the
 * follower-currency amount where the restart and stop events hold equity.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class CopyingStartedEvent : IAnalyticEvent
	{
		/// <summary>
		/// Arguments are positional, and creationUtcTime comes second even though its property is
		/// declared fourth.
		/// </summary>
		public CopyingStartedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
			string depositCurrency, bool isLive, decimal amountInFollowerCurrency)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			AmountInFollowerCurrency = amountInFollowerCurrency;
			CreationUtcTime = creationUtcTime;
		}

		public long StrategyProviderId { get; }

		public decimal Roi { get; }

		public decimal Leverage { get; }
		
		public DateTime CreationUtcTime { get; }
		
		public string DepositCurrency { get; }
		
		public bool IsLive { get; }
		
		public decimal AmountInFollowerCurrency { get; }
	}
}
