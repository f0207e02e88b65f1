/*
 * Picks a broker page address from the build configuration and opens it through the shared browser
 * service. Any missing piece along the null-conditional chains yields no address, and Open logs
 * that as a warning instead of opening anything. All methods finish synchronously and return
 * completed tasks.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.CId.ELRONEX;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Services.Browser
{
    /// <summary>
    /// Opens the Elronex pages the build's broker info names: new accounts in the preferred browser,
    /// My Elronex and the quick deposit (framed when the broker asks for frames) in the app's own.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IElronexBrowserService))]
    public sealed class ElronexBrowserService : IElronexBrowserService
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(ElronexBrowserService));

        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;

        public ElronexBrowserService(IBrowserService browserService, IBuildConfiguration buildConfiguration)
        {
            _browserService = browserService;
            _buildConfiguration = buildConfiguration;
        }

        private IElronexBrokerInfo BrokerInfo => _buildConfiguration.ElronexBrokerInfo;

        public Task ShowCreateAccountPage(EnvironmentType environmentType)
        {
            // Only Live picks the live account info; every other environment falls back to the
            // demo one.
            IOpenAccountInfo info = environmentType == EnvironmentType.Live ? BrokerInfo?.OpenLiveAccountInfo : BrokerInfo?.OpenDemoAccountInfo;
            Open(info?.Url, _browserService.OpenSystemPreferredBrowser);
            return Task.CompletedTask;
        }

        public Task ShowMyElronexPage()
        {
            IMyElronexInfo info = BrokerInfo?.MyElronexInfo;
            // Comparing with true treats an unset frame setting as false, so the plain token
            // address is used.
            Open(BrokerInfo?.UseFramesInMobile == true ? info?.FrameUrlWithToken : info?.UrlWithToken, _browserService.OpenInnerBrowser);
            return Task.CompletedTask;
        }

        public Task ShowQuickDepositPage()
        {
            IDepositInfo info = BrokerInfo?.DepositInfo;
            // Same choice as the page above: the framed address is used only when the broker turns
            // frames on.
            Open(BrokerInfo?.UseFramesInMobile == true ? info?.FrameUrlWithToken : info?.UrlWithToken, _browserService.OpenInnerBrowser);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shared guard: a null or empty address is logged and dropped, so callers need no checks
        /// of their own.
        /// </summary>
        private static void Open(string url, System.Action<string> open)
        {
            if (string.IsNullOrEmpty(url))
            {
                Logger.Warn("The broker gives no address for this Elronex page");
                return;
            }

            open(url);
        }
    }
}
