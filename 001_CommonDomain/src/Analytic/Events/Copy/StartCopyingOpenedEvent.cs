/*
 * Immutable analytic event describing a strategy provider when the start-copying view opens;
 * unlike the copying events it holds no follower amount or equity.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class StartCopyingOpenedEvent : IAnalyticEvent
	{
		/// <summary>
		/// Arguments are positional, and creationUtcTime comes second even though its property is
		/// declared fourth.
		/// </summary>
		public StartCopyingOpenedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
			string depositCurrency, bool isLive)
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
