using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Linking
{
    /// <summary>
    /// Service that provides operations with TWT linked accounts
    /// </summary>
    public interface ICIdAccountLinkingService : IReadyStatusProvider
    {
        /// <summary>
        /// Gets list of linked TWT account
        /// </summary>
        /// <param name="returnSubAccounts">If true then server will return all post-link created sub accounts. If false then sub accounts wont be returned.</param>
        /// <param name="publicCancellationToken">Request cancellation</param>
        IPromise<CIdGetLinkedAccountsResult> GetList(bool returnSubAccounts, IPublicCancellationToken publicCancellationToken);
    }
}
