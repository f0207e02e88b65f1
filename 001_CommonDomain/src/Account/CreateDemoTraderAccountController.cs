/*
 * Packs the demo account's choices into CreateDemoAccountParameters and hands them to the base
 * controller with isLive false. The base sends the request and reports the outcome through its
 * Started, Succeeded and Failed events.
 */
using Common.Domain.Account.Events;
using Common.Domain.Account.Params;
using Common.Domain.Analytic;
using Common.Domain.Copy;
using Core.Container.Attributes;

namespace Common.Domain.Account
{
    /// <summary>
    /// Opens a demo account with its starting deposit.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICreateDemoTraderAccountController))]
    public sealed class CreateDemoTraderAccountController : CreateTraderAccountControllerBase, ICreateDemoTraderAccountController
    {
        public CreateDemoTraderAccountController(CopyTradingConnection connection, IAccountCreatedEventSource accountCreatedEventSource,
            IAnalyticService analyticService)
            : base(connection, accountCreatedEventSource, analyticService)
        {
        }

        public void Create(decimal deposit, string currency, decimal leverage, AccountArrangementType accountArrangement, bool isSwapFree, AccountCreationReason reason,
                           string brokerName, string plantId)
        {
            var parameters = new CreateDemoAccountParameters(currency, leverage, accountArrangement, isSwapFree, null, deposit, brokerName, plantId);
            // The deposit goes in through the parameters and comes back as parameters.Deposit,
            // which the base sends as the new account's balance. The call returns at once, and the
            // result arrives only through the events.
            Create(parameters, false, parameters.Deposit, reason);
        }
    }
}
