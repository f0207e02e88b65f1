/*
 * Bundles the nine services the identity screens depend on into one object, so each screen and the
 * shared base class take a single constructor argument. The constructor copies each argument into
 * a get-only property that never changes after construction. Nothing is checked, so a null
 * argument stays null until a screen uses it. The three factories are kept rather than their
 * products, so screens can create a fresh connection manager or token provider each time they need
 * one.
 */
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Core.Container;
using Mobile.Infrastructure.CId;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Troubleshooting;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// The services the identity screens take, in one constructor argument.
    /// </summary>
    public sealed class CIdAuthenticationServices
    {
        public CIdAuthenticationServices(IBuildConfiguration buildConfiguration,
                                         INavigationService navigationService,
                                         IFactory<ICIdMainConnectionManager> connectionManagerFactory,
                                         IFactory<IGoogleTokenProvider> googleTokenProviderFactory,
                                         IFactory<IFacebookTokenProvider> facebookTokenProviderFactory,
                                         ITroubleshootingReportService troubleshootingReportService,
                                         ISelectLanguageControlViewModel selectLanguageControlViewModel,
                                         CIdLoginPersistenceService loginPersistenceService,
                                         IAnalyticService analyticService)
        {
            BuildConfiguration = buildConfiguration;
            NavigationService = navigationService;
            ConnectionManagerFactory = connectionManagerFactory;
            GoogleTokenProviderFactory = googleTokenProviderFactory;
            FacebookTokenProviderFactory = facebookTokenProviderFactory;
            TroubleshootingReportService = troubleshootingReportService;
            SelectLanguageControlViewModel = selectLanguageControlViewModel;
            LoginPersistenceService = loginPersistenceService;
            AnalyticService = analyticService;
        }

        public IBuildConfiguration BuildConfiguration { get; }

        public INavigationService NavigationService { get; }

        /// <summary>
        /// A factory rather than an instance: the base screen calls Create at each request, at each
        /// success check and when saving the token.
        /// </summary>
        public IFactory<ICIdMainConnectionManager> ConnectionManagerFactory { get; }

        public IFactory<IGoogleTokenProvider> GoogleTokenProviderFactory { get; }

        public IFactory<IFacebookTokenProvider> FacebookTokenProviderFactory { get; }

        public ITroubleshootingReportService TroubleshootingReportService { get; }

        /// <summary>
        /// One picker instance, shared by every screen built from this same services object, as
        /// both Solsato forms are.
        /// </summary>
        public ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        public CIdLoginPersistenceService LoginPersistenceService { get; }

        public IAnalyticService AnalyticService { get; }
    }
}
