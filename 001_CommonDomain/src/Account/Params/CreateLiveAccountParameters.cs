/*
 * Live account-creation request: the shared parameters plus a limited-risk flag and trader access
 * rights, which only live requests carry. In the constructor these two arguments sit between
 * groupId and brokerName, so positional callers must keep that order.
 */
using Common.Domain.Traders;

namespace Common.Domain.Account.Params
{
	public class CreateLiveAccountParameters : CreateAccountParameters
	{
		public bool IsLimitedRisk { get; }

		public TraderAccessRights AccessRights { get; }

		public CreateLiveAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, long? groupId, bool isLimitedRisk, TraderAccessRights accessRights, string brokerName, string plantId)
			: base(currency, leverage, accountArrangementType, isSwapFree, groupId, brokerName, plantId)
		{
			IsLimitedRisk = isLimitedRisk;
			AccessRights = accessRights;
		}
	}
}
