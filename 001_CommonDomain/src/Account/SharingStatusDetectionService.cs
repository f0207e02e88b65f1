/*
 * Classifies an account's sharing relative to the logged-in user. It compares the account's
 * SharedWith text with the user's nickname and email.
 */
using System.Runtime.CompilerServices;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Account
{
	[Export(typeof(ISharingStatusDetectionService))]
	public class SharingStatusDetectionService : ISharingStatusDetectionService
	{
		private readonly ICIdLoggedInUserService _loggedInUserService;

		public SharingStatusDetectionService(ICIdLoggedInUserService loggedInUserService)
		{
			_loggedInUserService = loggedInUserService;
		}

		public SharingStatus GetStatus(ICIdTraderAccount account)
		{
			// An empty SharedWith, or no logged-in user, gives Unshared. This check also
			// guarantees that the NotNull call below never sees a null user.
			if (!account.SharedWith.HasChars() || _loggedInUserService.LoggedInUser == null)
			{
				return SharingStatus.Unshared;
			}
			if (!IsSharedWithMe(account))
			{
				return SharingStatus.SharedByMe;
			}
			return SharingStatus.SharedWithMe;
		}

		private bool IsSharedWithMe(ICIdTraderAccount account)
		{
			ICIdUserProfile userProfile = _loggedInUserService.LoggedInUser.NotNull();
			// Uses exact, case-sensitive string equality. For example, SharedWith equal to the
			// user's email gives SharedWithMe; any other non-empty value gives SharedByMe.
			return account.SharedWith == userProfile.Nickname || account.SharedWith == userProfile.Email;
		}
	}
}
