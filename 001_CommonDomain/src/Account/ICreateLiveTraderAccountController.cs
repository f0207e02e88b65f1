/*
 * Live creation flow; it takes no deposit but adds an isLimitedRisk flag, and results arrive
 * through the inherited events.
 */
namespace Common.Domain.Account
{
    public interface ICreateLiveTraderAccountController : ICreateAccountController
    {
        void Create(string currency, decimal leverage,AccountArrangementType accountArrangementType, bool isSwapFree, bool isLimitedRisk,AccountCreationReason reason, string brokerName, string plantId);
    }
}
