/*
 * Supplies the Android app's fixed build settings: version strings, server ports and timeouts,
 * service endpoints, feature switches and paging sizes. Every value is a literal or a default, so
 * nothing changes at run time, and reading one setting never depends on reading another first. All
 * members are explicit interface implementations, so callers reach them only through an
 * IBuildConfiguration, IDroidBuildConfiguration or IShowDevelopmentFeatures reference, usually the
 * shared Instance.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.BrokerConfiguration;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Configuration;
using System;

namespace Mobile.Droid.miriNex
{
	/// <summary>
	/// Because the members are implemented explicitly, code holding a DroidBuildConfiguration
	/// variable must cast to one of the interfaces before it can read any setting.
	/// </summary>
	public sealed class DroidBuildConfiguration : IDroidBuildConfiguration
	{
		private static IDroidBuildConfiguration _instance;
		/// <summary>
		/// The first read creates the object and caches it in _instance, and later reads return
		/// that same object; the class keeps no other state.
		/// </summary>
		public static IDroidBuildConfiguration Instance => _instance ?? (_instance = new DroidBuildConfiguration());

		#region IShowDevelopmentFeatures Members

		/// <summary>
		/// Both development switches are off, so test tools and development features stay hidden in
		/// this build.
		/// </summary>
		bool IShowDevelopmentFeatures.ShowTestTools => false;

		bool IShowDevelopmentFeatures.ShowDevelopmentFeatures => false;

		#endregion
		string IBuildConfiguration.MarketUrl => "https://play.google.com/store/apps/details?id=com.welrivik.ct";
		/// <summary>
		/// Both socket ports use 443, the standard TLS port, which suits the SSL stream
		/// authentication timed out below.
		/// </summary>
		int IBuildConfiguration.ServerWebSocketPort => 443;

		int IBuildConfiguration.SocketConnectTimeoutInSeconds => 10;

		int IBuildConfiguration.SslStreamAuthenticateTimeoutInSeconds => 10;

		string IBuildConfiguration.MaintenanceUrl => "https://plist.ctrader.example/maintenance.json";
		bool IBuildConfiguration.IsNewBpaEnabled => true;

		/// <summary>
		/// default for an int? is null, so no proxy count is set here.
		/// </summary>
		int? IBuildConfiguration.NewBpaProxyCount => default;

		string IBuildConfiguration.NewBpaProxyListUrl => "https://plist.ctradercloud.example/cs/welrivik/plist";

		string IBuildConfiguration.NewBpaConnectionsTestUrl => "";
		string IBuildConfiguration.Version => "4.5.65534.54365";

		/// <summary>
		/// This value equals the first two dot-separated parts of Version, so change both together.
		/// </summary>
		string IBuildConfiguration.TwoComponentVersion => "4.5";

		string IBuildConfiguration.RevisionNumber => "f059b0cb951496f6190c5d543ed3f2a283b6dc82";

		bool IBuildConfiguration.IsLocalBuild => false;

		string IBuildConfiguration.ProductName => "WelriVik cTrader";

		string IBuildConfiguration.OriginalImmutableSimplifiedName => "welrivik";

		string IBuildConfiguration.OriginalBrokerName => "WelriVik";

		bool IBuildConfiguration.IsElronexBroker => false;

		/// <summary>
		/// This getter-only property is never assigned, so it always returns null; this fits
		/// IsElronexBroker being false.
		/// </summary>
		IElronexBrokerInfo IBuildConfiguration.ElronexBrokerInfo { get; }

		string IBuildConfiguration.CTraderIdName => "cTrader ID";

		string IBuildConfiguration.CBraltarUrl => "https://cbraltar3.ctrader.example/hello/";

		string IBuildConfiguration.CBraltarTroubleshootingUrl => "https://cbraltar3.ctrader.example/troubleshooting/";

		int IBuildConfiguration.MemoryLogMaxMessages => 10000;

		string IBuildConfiguration.SSOUrl => "https://id-ct.welrivik.example";

		int IBuildConfiguration.CIdWebSocketPort => 443;
		/// <summary>
		/// A new PartnerInfo with three redirect destinations is built on every read, so two reads
		/// never return the same object.
		/// </summary>
		IPartnerInfo IBuildConfiguration.PartnerInfo => new PartnerInfo("https://open.ctrader.example", new[] {new RedirectDestination("cTrader Web", "https://ct.welrivik.example/"), new RedirectDestination("cTrader for Windows", "http://welrivik.ctrader.example/ctrader-welrivik-setup.exe"), new RedirectDestination("cMirror", "https://cm.welrivik.example/")});

		string IBuildConfiguration.ApplicationId => "YOUR_APPLICATION_ID";
		string IBuildConfiguration.GATrackId => "YOUR_GA_TRACKING_ID";

		string IBuildConfiguration.AppsFlyerKey => "YOUR_APPSFLYER_KEY";

		string IBuildConfiguration.AppCenterSecretKey => "YOUR_APPCENTER_SECRET_KEY";

		string IBuildConfiguration.CTraderWebUrl => "https://ct.welrivik.example";

		string IBuildConfiguration.DeeplinkHost => "ct.welrivik.example";

		string IBuildConfiguration.CustomLinkScheme => "welrivik";
		/// <summary>
		/// Keep-alive is 15 seconds and the background timeout is 60, so four keep-alive periods
		/// fit inside one timeout.
		/// </summary>
		TimeSpan IDroidBuildConfiguration.DefaultKeepAlivePeriod => TimeSpan.FromSeconds(15);

		TimeSpan IDroidBuildConfiguration.BackgroundActivityTimeout => TimeSpan.FromSeconds(60);

		bool IDroidBuildConfiguration.IsSilentStartEnabled => false;

		bool IBuildConfiguration.IsAreaChartSelectedByDefault => false;

		bool IBuildConfiguration.ShowPromptReview => true;
		int IBuildConfiguration.PromptReviewProfit => 30;

		bool IBuildConfiguration.IsKycScoringEnable => false;

		string IBuildConfiguration.BranchApiKey => "YOUR_BRANCH_API_KEY";

		bool IBuildConfiguration.IsApplicationVersionConsistencyCheckEnabled => true;

		string IBuildConfiguration.ShareTermsLink => "https://teldalio.example/eula/";

		bool IBuildConfiguration.AgreementNeedConfirm => true;

		bool IBuildConfiguration.MaintenanceModeEnabled => true;

		bool IBuildConfiguration.IsBbspEnabled => false;

		bool IBuildConfiguration.SendFacebookAnalytics => false;

		bool IBuildConfiguration.IsAbTestingEnabled => false;

		bool IBuildConfiguration.SendFirebaseAnalytics => false;

		string IBuildConfiguration.SegmentToken => "";

		bool IBuildConfiguration.SendPersonalDataToAnalytics => false;

		bool IBuildConfiguration.SendAnonymousSegmentEvents => false;

		/// <summary>
		/// These four getters are never assigned, so they return their type defaults: null, false,
		/// 0 and null.
		/// </summary>
		EmbeddedDepositWithdrawalConfiguration IBuildConfiguration.EmbeddedDepositWithdrawalConfiguration { get; }

		bool IBuildConfiguration.IgnoreTradingAccountAccessRightsForSymbolStatus { get; }

		bool IBuildConfiguration.DisableSignOutButton => false;

		int IBuildConfiguration.MaxPositionsAndOrdersPerChart { get; }

		bool IBuildConfiguration.IsGoogleAuthEnabled => true;

		bool IBuildConfiguration.IsFacebookAuthEnabled => true;

		AttributionSystem? IBuildConfiguration.AttributionSystem { get; }
		bool IBuildConfiguration.CustomSolsatoAuthScreen => false;

		string IDroidBuildConfiguration.CustomSolsatoAuthScreenThemeName => "";

		CrossBrokerType IBuildConfiguration.CrossBrokerType => CrossBrokerType.None;

		string IBuildConfiguration.BrokerSettingsUrl => "https://plist.ctrader.example/public_settings_mobile_hub_live.json";

		/// <summary>
		/// Each blotter request asks for 5 items, and the threshold of 2 decides how many may
		/// remain before the next request.
		/// </summary>
		int IBuildConfiguration.BlotterItemsPerRequest => 5;

		int IBuildConfiguration.BlotterItemsLeftCountToLoadMore => 2;

		string IBuildConfiguration.WebViewSignInUrl => "";

		string IBuildConfiguration.WebViewSignInFinishUrlSubstring => "";

		bool IBuildConfiguration.IsWebViewSignInEnabled => false;

		bool IBuildConfiguration.ShowTutorial => false;

		int IBuildConfiguration.TutorialInitialTimer=> 0;

		int IBuildConfiguration.TutorialCommonTimer => 0;

		bool IBuildConfiguration.IsSharedAccessEnabled => false;

		bool IBuildConfiguration.IsBrokerOAuthEnabled => false;

		string IBuildConfiguration.OAuthSignInFinishUrlSubstring => "";

		string IBuildConfiguration.OAuthSignInInitialUrl => "";

		/// <summary>
		/// The timeout of zero goes with broker OAuth being off and both OAuth URLs being empty.
		/// </summary>
		int IBuildConfiguration.BrokerOAuthTimeoutInSeconds => 0;
    }
}
