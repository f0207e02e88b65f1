/*
 * Callback contract for ITradingAccountInfo.AccessRightsOrRiskChanged, with one method for each
 * kind of change.
 */
namespace Common.Domain.Account
{
    public interface ITradingAccountInfoAccessRightsAndRiskListener
    {
        void AccessRightsChanged();
        void IsLimitedRiskChanged();
    }
}
