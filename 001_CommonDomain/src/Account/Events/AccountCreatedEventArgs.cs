/*
 * Event payload carrying the trader account that was created, for AccountCreated subscribers.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Account.Events
{
	public class AccountCreatedEventArgs
	{
		public AccountCreatedEventArgs(ICIdTraderAccount traderAccount)
		{
			TraderAccount = traderAccount;
		}

		public ICIdTraderAccount TraderAccount { get; }
	}
}
