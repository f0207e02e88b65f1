/*
 * Renames a trader account or toggles its hidden flag, both asynchronous and cancellable;
 * readiness comes from IReadyStatusProvider with its IsReady flag and change events.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    public interface ICIdTraderAccountEditService : IReadyStatusProvider
    {
        Task UpdateAccountNameAsync(ICIdTraderAccount cIdTraderAccount, string accountName, IPublicCancellationToken cancellationToken);
        Task ToggleIsHiddenAsync(ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken);
    }
}
