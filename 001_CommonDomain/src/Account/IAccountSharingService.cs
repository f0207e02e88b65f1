/*
 * Shares a trader account with someone named by a string, or revokes that access, asynchronously
 * and cancellably; IReadyStatusProvider supplies IsReady and its change events.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    public interface IAccountSharingService : IReadyStatusProvider
    {
        Task ShareAccount(ICIdTraderAccount account, string shareWith, IPublicCancellationToken publicCancellationToken);
        Task RevokeAccountAccess(ICIdTraderAccount account, IPublicCancellationToken cancellationToken);
    }
}
