/*
 * Lets components announce a created account. Raise forwards the given arguments to the
 * AccountCreated subscribers through the Raise extension.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Account.Events
{
	[Export(typeof(IAccountCreatedEventSource))]
	public class AccountCreatedEventSource : IAccountCreatedEventSource
	{
		public event System.Action<AccountCreatedEventArgs> AccountCreated;

		public void Raise(AccountCreatedEventArgs accountCreatedEventArgs)
		{
			AccountCreated.Raise(accountCreatedEventArgs);
		}
	}
}
