/*
 * Declares a readiness-aware service that hands out URLs asynchronously. Every getter takes a
 * cancellation token and returns a GetUrlActionResult. The enum names the failure reported when
 * the base URL is null or empty.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.CId.Configurations
{
    public enum GetUrlActionError
    {
        /// <summary>
        /// Holds the value zero, so an unset or default error value reads as Unspecified.
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// Can't create or extend URL because base URL is null or empty.
        /// </summary>
        BaseUrlIsEmptyOrNull = 1
    }

    public interface ICIdUrlService : IReadyStatusProvider
    {
        Task<GetUrlActionResult> GetManageCredentialsUrl(IPublicCancellationToken token);

        Task<GetUrlActionResult> GetManageCtidUrl(IPublicCancellationToken token);

        Task<GetUrlActionResult> GetManageSessionUrl(IPublicCancellationToken token);

        Task<GetUrlActionResult> GetLiveDepositUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetLiveWithdrawalUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetDemoDepositUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetDemoWithdrawalUrl(IPublicCancellationToken token);

        /// <summary>
        /// The OAuth getters repeat the manage-credentials, deposit and withdrawal URLs above and
        /// add URLs for creating live or demo accounts and for deleting the account.
        /// </summary>
        Task<GetUrlActionResult> GetOAuthCreateLiveAccountUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthCreateDemoAccountUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthManageCredentialsUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthDeleteAccountUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthDemoDepositUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthLiveDepositUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthDemoWithdrawalUrl(IPublicCancellationToken token);
        Task<GetUrlActionResult> GetOAuthLiveWithdrawalUrl(IPublicCancellationToken token);
        /// <summary>
        /// This is the only getter that takes its base URL from the caller, as a delegate, together
        /// with an isTraderLogin flag.
        /// </summary>
        Task<GetUrlActionResult> GetOAuthUrl(System.Func<string> getBaseUrl, bool isTraderLogin, IPublicCancellationToken token);
    }
}
