/*
 * Logged-in analytic event for an account switch, in which every value is nullable.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class MobileAccountSwitchedAnalyticEvent : IAnalyticLoggedInEvent
	{
		/// <summary>
		/// This short constructor leaves ItemId and AnalyticItemType null.
		/// </summary>
		public MobileAccountSwitchedAnalyticEvent(long? traderId, string? environment)
		{
			TraderId = traderId;
			Environment = environment;
		}

		
		/// <summary>
		/// Chains to the short constructor so that TraderId and Environment are assigned in one
		/// place, then sets the two item values.
		/// </summary>
		public MobileAccountSwitchedAnalyticEvent(long? traderId, string? environment, long? itemId,
			string? analyticItemType) : this(traderId, environment)
		{
			ItemId = itemId;
			AnalyticItemType = analyticItemType;
		}

		public long? ItemId { get; }

		public string? AnalyticItemType { get; }

		public long? TraderId { get; }
		
		public string? Environment { get; }
	}
}
