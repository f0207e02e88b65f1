/*
 * Immutable analytic event for opening an investment strategy view. Only the provider id and the
 * deleted flag are required. Every other property is nullable and defaults to null, so the event
 * can be built with just those two values.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class InvestmentStrategyOpenedEvent : IAnalyticEvent
	{
		/// <summary>
		/// Any optional argument that is left out stays null on the matching property; for example,
		/// passing only (42, true) leaves Roi through EquityInFollowerCurrency all null.
		/// </summary>
		public InvestmentStrategyOpenedEvent(long strategyProviderId, bool strategyDeleted, DateTime? creationUtcTime = null,
			decimal? roi = null, decimal? leverage = null, string? depositCurrency = null,
			bool? isLive = null, decimal? equityInFollowerCurrency = null)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			StrategyDeleted = strategyDeleted;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			CreationUtcTime = creationUtcTime;
		}
		
		public long StrategyProviderId { get; }

		public bool StrategyDeleted { get; }
		
		public decimal? Roi { get; }

		public decimal? Leverage { get; }
		
		public DateTime? CreationUtcTime { get; }
		
		public string? DepositCurrency { get; }
		
		public bool? IsLive { get; }
		
		public decimal? EquityInFollowerCurrency { get; }
	}
}
