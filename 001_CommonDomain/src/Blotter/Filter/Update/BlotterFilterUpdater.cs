using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter.Filter.Update
{
    /// <summary>
    /// Keeps the feed filter's accounts in line with the user's linked accounts after each load of them (a new account
    /// joins the filter, on), and fills its signal aliases and assets from the broker's symbols once they are loaded.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(BlotterFilterUpdater))]
    public sealed class BlotterFilterUpdater
    {
        public BlotterFilterUpdater(CurrentLinkedAccountProvider accountProvider, IUpdateAccountsInBlotterFilterService accountsUpdateService,
            IUpdateSymbolsInBlotterFilterService symbolsUpdateService)
        {
            accountProvider.AccountsLoaded += () => _ = accountsUpdateService.UpdateAccountsAsync(PublicCancellationToken.None);
            if (accountProvider.IsReady)
            {
                _ = accountsUpdateService.UpdateAccountsAsync(PublicCancellationToken.None);
            }

            _ = symbolsUpdateService.UpdateSymbolsAsync(PublicCancellationToken.None);
        }
    }
}
