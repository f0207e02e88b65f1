/*
 * Analytics record of an account creation, logging the trader id, whether the account is live, and
 * the creation reason.
 */
using Common.Domain.Account;

namespace Common.Domain.Analytic.Events.Account
{
	public class AccountCreatedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
	{
		public AccountCreatedAnalyticEvent(long traderId, bool isLive, AccountCreationReason reason)
		{
			TraderId = traderId;
			Reason = reason;
			IsLive = isLive;
		}

		public long TraderId { get; }
		public bool IsLive { get; }
		public AccountCreationReason Reason { get; }
	}
}
