/*
 * Decides whether an account is usable. It must allow login, have Active status and belong to an
 * enabled group; failing any one of these checks disables it.
 */
using Common.Domain.CId.Account;
using Common.Domain.Instrumentation;
using Core.Container.Attributes;

namespace Common.Domain.Account
{
	[Export(typeof(IEnabledAccountService))]
	public class EnabledAccountService : IEnabledAccountService
	{
		public bool IsEnabled(ICIdTraderAccount account)
		{
			return account.AccountAccessRights != AccountAccessRights.NoLogin && account.AccountStatus == AccountStatus.Active && account.IsGroupEnabled;
		}
	}
}
