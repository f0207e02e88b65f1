/*
 * Separates demo from live; ITradingAccountInfo.Type reports which one an account belongs to.
 */
namespace Common.Domain.Account
{
    public enum EnvironmentType
    {
        Demo,
        Live
    }
}
