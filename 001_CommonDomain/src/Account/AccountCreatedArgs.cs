/*
 * Carries the trader account that was just created together with the reason it was created, as
 * immutable event data.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Account
{
	public class AccountCreatedArgs
	{
		public AccountCreatedArgs(ICIdTraderAccount traderAccount, AccountCreationReason reason)
		{
			TraderAccount = traderAccount;
			Reason = reason;
		}

		public ICIdTraderAccount TraderAccount { get; }
		public AccountCreationReason Reason { get; }
	}
}
