/*
 * Loads one legal entity by id as a cancellable promise; ITradingAccountInfo.LegalEntityId is
 * nullable, so callers must unwrap it before passing it here.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account.LegalEntities
{
    public interface ILegalEntitiesRepository : IReadyStatusProviderExtended
    {
        IPromise<LoadLegalEntityByIdResult> LoadByIdAsync(long legalEntityId, IPublicCancellationToken publicCancellationToken);
    }
}
