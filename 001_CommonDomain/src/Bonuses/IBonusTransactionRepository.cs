/*
 * Exposes bonus transactions as repository items, together with loading and ready status for
 * callers that must wait.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Bonuses
{
    public interface IBonusTransactionRepository : ILoadingStatusProvider, IReadyStatusProvider
    {
        IRepositoryItems<IBonusTransaction> Items { get; }
    }
}
