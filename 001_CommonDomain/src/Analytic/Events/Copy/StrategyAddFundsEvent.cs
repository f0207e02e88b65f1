/*
 * Immutable analytic event for adding funds to a strategy. It records the provider details shared
 * with the copying events, a free-text Method, and both the current equity and the added amount in
 * follower currency.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class StrategyAddFundsEvent : IAnalyticEvent
	{
		/// <summary>
		/// The last two decimals are positional: equity comes before amount, and both have the same
		/// type, so swapping them still compiles.
		/// </summary>
		public StrategyAddFundsEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
			string depositCurrency, bool isLive, string method, decimal equityInFollowerCurrency, decimal amountInFollowerCurrency)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			Method = method;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			AmountInFollowerCurrency = amountInFollowerCurrency;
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
		
		public decimal AmountInFollowerCurrency { get; }
	}
}
