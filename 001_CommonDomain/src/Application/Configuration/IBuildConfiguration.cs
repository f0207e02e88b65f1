/*
 * Read-only settings for one build: identity and version, network ports and timeouts, analytics
 * and attribution keys, feature switches, sign-in flows and blotter paging sizes. It extends
 * IShowDevelopmentFeatures, and IDroidBuildConfiguration and ITouchBuildConfiguration add platform
 * values on top.
 */
using Core.BrokerConfiguration;
using Core.Framework.Extension.Application.Configuration;
using System;

namespace Common.Domain.Application.Configuration
{
    public interface IBuildConfiguration : IShowDevelopmentFeatures
    {
        string Version { get; }
        string RevisionNumber { get; }
        string ProductName { get; }
        string OriginalImmutableSimplifiedName { get; }
        string OriginalBrokerName { get; }
        bool IsLocalBuild { get; }
        string CBraltarUrl { get; }
        string CBraltarTroubleshootingUrl { get; }
        /// <summary>
        /// Caps the messages kept in the in-memory log; IInstrumentationConfigurationService
        /// exposes a property with the same name.
        /// </summary>
        int MemoryLogMaxMessages { get; }
        int ServerWebSocketPort { get; }
        /// <summary>
        /// Both timeouts are whole seconds held as int, so convert them before passing them to APIs
        /// that expect a TimeSpan or milliseconds.
        /// </summary>
        int SocketConnectTimeoutInSeconds { get; }
        int SslStreamAuthenticateTimeoutInSeconds { get; }
        string CTraderIdName { get; }
        string SegmentToken { get; }
        bool SendPersonalDataToAnalytics { get; }
        bool SendAnonymousSegmentEvents { get; }
        bool ShowTutorial { get; }
        /// <summary>
        /// The tutorial timers are plain ints, and the type carries no unit.
        /// </summary>
        int TutorialInitialTimer { get; }
        int TutorialCommonTimer { get; }
        IPartnerInfo PartnerInfo { get; }
        bool IgnoreTradingAccountAccessRightsForSymbolStatus { get; }
        string TwoComponentVersion { get; }
        /// <summary>
        /// AppsFlyer or Branch
        /// </summary>
        AttributionSystem? AttributionSystem { get; }
        bool IsGoogleAuthEnabled { get; }
        bool IsFacebookAuthEnabled { get; }

        string AppsFlyerKey { get; }
        string GATrackId { get; }
        string AppCenterSecretKey { get; }
        string DeeplinkHost { get; }
        string ApplicationId { get; }
        string MarketUrl { get; }
        string CTraderWebUrl { get; }

        bool IsApplicationVersionConsistencyCheckEnabled { get; }
        bool IsKycScoringEnable { get; }
        bool IsAreaChartSelectedByDefault { get; }
        string ShareTermsLink { get; }
        bool AgreementNeedConfirm { get; }
        bool MaintenanceModeEnabled { get; }
        bool IsBbspEnabled { get; }
        bool SendFacebookAnalytics { get; }
        bool SendFirebaseAnalytics { get; }
        bool DisableSignOutButton { get; }
        int MaxPositionsAndOrdersPerChart { get; }
        bool ShowPromptReview { get; }
        int PromptReviewProfit { get; }
        EmbeddedDepositWithdrawalConfiguration EmbeddedDepositWithdrawalConfiguration { get; }
        string MaintenanceUrl { get; }
        string BranchApiKey { get; }
        bool IsAbTestingEnabled { get; }
        string CustomLinkScheme { get; }
        bool IsElronexBroker { get; }

        /// <summary>
        /// Used only when IsElronexBroker is true.
        /// </summary>
        Elronex.IElronexBrokerInfo ElronexBrokerInfo { get; }
        string SSOUrl { get; }
        /// <summary>
        /// A second WebSocket port besides ServerWebSocketPort, so the two connections are
        /// configured independently.
        /// </summary>
        int CIdWebSocketPort { get; }
        CrossBrokerType CrossBrokerType { get; }
        string BrokerSettingsUrl { get; }
        /// <summary>
        /// Two blotter paging counts; IBlotterItemRepository exposes RequestMoreHistory and
        /// HasMoreHistory for loading further pages.
        /// </summary>
        int BlotterItemsPerRequest { get; }
        int BlotterItemsLeftCountToLoadMore { get; }
        bool CustomSolsatoAuthScreen { get; }
        bool IsNewBpaEnabled { get; }
        /// <summary>
        /// Nullable, so an absent proxy count stays distinct from zero.
        /// </summary>
        int? NewBpaProxyCount { get; }
        string NewBpaProxyListUrl { get; }
        string NewBpaConnectionsTestUrl { get; }
        bool IsSharedAccessEnabled { get; }
        string WebViewSignInUrl { get; }
        string WebViewSignInFinishUrlSubstring { get; }
        bool IsWebViewSignInEnabled { get; }
        bool IsBrokerOAuthEnabled { get; }
        string OAuthSignInFinishUrlSubstring { get; }
        string OAuthSignInInitialUrl { get; }
        /// <summary>
        /// Another timeout in whole seconds held as int.
        /// </summary>
        int BrokerOAuthTimeoutInSeconds { get; }
    }
}
