/*
 * Immutable analytic event holding the withdrawn asset's name and the decimal amount that was
 * sent.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class WithdrawalSentAnalyticEvent : IAnalyticEvent
	{
		public WithdrawalSentAnalyticEvent(string asset, decimal amount)
		{
			Asset = asset;
			Amount = amount;
		}
		
		public string Asset { get; }
		
		public decimal Amount { get; }
	}
}
