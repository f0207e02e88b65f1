/*
 * Packs the live account's choices, with TraderAccessRights.FullAccess, into
 * CreateLiveAccountParameters and hands them to the base controller with isLive true. The base
 * sends the request and reports through its Started, Succeeded and Failed events.
 */
using Common.Domain.Account.Events;
using Common.Domain.Account.Params;
using Common.Domain.Analytic;
using Common.Domain.Copy;
using Common.Domain.Traders;
using Core.Container.Attributes;

namespace Common.Domain.Account
{
    /// <summary>
    /// Opens a live account, with no deposit: its funds come from deposits.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICreateLiveTraderAccountController))]
    public sealed class CreateLiveTraderAccountController : CreateTraderAccountControllerBase, ICreateLiveTraderAccountController
    {
        public CreateLiveTraderAccountController(CopyTradingConnection connection, IAccountCreatedEventSource accountCreatedEventSource,
            IAnalyticService analyticService)
            : base(connection, accountCreatedEventSource, analyticService)
        {
        }

        public void Create(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree, bool isLimitedRisk, AccountCreationReason reason,
                           string brokerName, string plantId)
        {
            var parameters = new CreateLiveAccountParameters(currency, leverage, accountArrangementType, isSwapFree, null, isLimitedRisk, TraderAccessRights.FullAccess,
                brokerName, plantId);
            // The balance is always zero for a live account, whatever the parameters hold.
            Create(parameters, true, 0m, reason);
        }
    }
}
