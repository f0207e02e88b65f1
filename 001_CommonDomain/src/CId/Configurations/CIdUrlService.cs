/*
 * Builds the identity site's account, funds and OAuth page addresses for the signed-in user. Each
 * getter hands a relative page to SitePage, which joins it to the build's SSO address or returns
 * an error when that address is empty. WithToken then adds the user's auth token as a query
 * parameter. Results come back as completed tasks, and readiness mirrors the connection manager's.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Configurations
{
    /// <summary>
    /// Pages of the identity service's site (the build's SSO address) for the signed-in user; ready
    /// while the identity connection is.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdUrlService))]
    public class CIdUrlService : ReadyStatusProviderBase, ICIdUrlService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionManager _connectionManager;

        public CIdUrlService(IBuildConfiguration buildConfiguration, ICIdMainConnectionManager connectionManager)
        {
            _buildConfiguration = buildConfiguration;
            _connectionManager = connectionManager;
            // Follows the manager's readiness for the service's lifetime. The next line copies the
            // current value, since the event only reports later changes.
            _connectionManager.IsReadyChanged += () => IsReady = _connectionManager.IsReady;
            IsReady = _connectionManager.IsReady;
        }

        public Task<GetUrlActionResult> GetManageCredentialsUrl(IPublicCancellationToken token) => SitePage("my/credentials");

        public Task<GetUrlActionResult> GetManageCtidUrl(IPublicCancellationToken token) => SitePage("my");

        public Task<GetUrlActionResult> GetManageSessionUrl(IPublicCancellationToken token) => SitePage("my/sessions");

        public Task<GetUrlActionResult> GetLiveDepositUrl(IPublicCancellationToken token) => SitePage("funds/deposit?environment=live");

        public Task<GetUrlActionResult> GetLiveWithdrawalUrl(IPublicCancellationToken token) => SitePage("funds/withdrawal?environment=live");

        public Task<GetUrlActionResult> GetDemoDepositUrl(IPublicCancellationToken token) => SitePage("funds/deposit?environment=demo");

        public Task<GetUrlActionResult> GetDemoWithdrawalUrl(IPublicCancellationToken token) => SitePage("funds/withdrawal?environment=demo");

        public Task<GetUrlActionResult> GetOAuthCreateLiveAccountUrl(IPublicCancellationToken token) => SitePage("oauth/accounts/create?environment=live");

        public Task<GetUrlActionResult> GetOAuthCreateDemoAccountUrl(IPublicCancellationToken token) => SitePage("oauth/accounts/create?environment=demo");

        public Task<GetUrlActionResult> GetOAuthManageCredentialsUrl(IPublicCancellationToken token) => SitePage("oauth/my/credentials");

        public Task<GetUrlActionResult> GetOAuthDeleteAccountUrl(IPublicCancellationToken token) => SitePage("oauth/my/delete");

        public Task<GetUrlActionResult> GetOAuthDemoDepositUrl(IPublicCancellationToken token) => SitePage("oauth/funds/deposit?environment=demo");

        public Task<GetUrlActionResult> GetOAuthLiveDepositUrl(IPublicCancellationToken token) => SitePage("oauth/funds/deposit?environment=live");

        public Task<GetUrlActionResult> GetOAuthDemoWithdrawalUrl(IPublicCancellationToken token) => SitePage("oauth/funds/withdrawal?environment=demo");

        public Task<GetUrlActionResult> GetOAuthLiveWithdrawalUrl(IPublicCancellationToken token) => SitePage("oauth/funds/withdrawal?environment=live");

        public Task<GetUrlActionResult> GetOAuthUrl(Func<string> getBaseUrl, bool isTraderLogin, IPublicCancellationToken token)
        {
            // The base address comes from the caller and may already carry a query; login=trader
            // or login=ctid always goes in before the token.
            return Task.FromResult(WithToken(getBaseUrl(), "login=" + (isTraderLogin ? "trader" : "ctid")));
        }

        private Task<GetUrlActionResult> SitePage(string pathAndQuery)
        {
            string site = _buildConfiguration.SSOUrl;
            // Trailing slashes on the SSO address are trimmed before joining, so an address ending
            // in / and the page my are joined by a single slash.
            return Task.FromResult(string.IsNullOrEmpty(site)
                ? new GetUrlActionResult(GetUrlActionError.BaseUrlIsEmptyOrNull)
                : WithToken(site.TrimEnd('/') + "/" + pathAndQuery, null));
        }

        /// <summary>The user's token rides in the query, so the page opens signed in.</summary>
        private GetUrlActionResult WithToken(string url, string extraQuery)
        {
            // Reached here only for GetOAuthUrl's caller-supplied address, since SitePage checks
            // its own first.
            if (string.IsNullOrEmpty(url))
            {
                return new GetUrlActionResult(GetUrlActionError.BaseUrlIsEmptyOrNull);
            }

            string query = extraQuery;
            // With no one signed in, or an empty token, the address goes out without a token.
            string authToken = _connectionManager.LoggedInUser?.AuthToken;
            if (!string.IsNullOrEmpty(authToken))
            {
                // The token is escaped so characters such as &, = or spaces can't break the query:
                // login=ctid with token a b becomes login=ctid&token=a%20b.
                query = (query == null ? "" : query + "&") + "token=" + Uri.EscapeDataString(authToken);
            }

            // Joined with & when the address already has a ?, otherwise with ?. With no extra
            // query and no token, the address is returned unchanged.
            return new GetUrlActionResult(query == null ? url : url + (url.Contains("?") ? "&" : "?") + query);
        }
    }
}
