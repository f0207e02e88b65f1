/*
 * Demo creation flow; unlike the live one it takes an initial deposit, and results arrive through
 * the inherited events.
 */
namespace Common.Domain.Account
{
    public interface ICreateDemoTraderAccountController : ICreateAccountController
    {
        void Create(decimal deposit, string currency, decimal leverage, AccountArrangementType accountArrangement, bool isSwapFree,AccountCreationReason reason, string brokerName, string plantId);
    }
}
