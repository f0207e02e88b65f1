/*
 * Registers the main container's view-model services and view models with the container builder.
 * Services are registered as single instances shared by everyone who resolves them. The login,
 * account-creation, language and forgot-password view models are registered per dependency, so
 * each resolve gets a new object.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Mobile.ViewModels.Troubleshooting;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels
{
    /// <summary>
    /// Main-container view models and their services.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // One shared object per service, so every consumer sees the same state.
            builder.RegisterSingleInstance<ScreenAnalyticService, IScreenAnalyticService>();
            builder.RegisterSingleInstance<NavigationService, INavigationService>();
            builder.RegisterSingleInstance<UIThreadViewShownEventSource, IUIThreadViewShownEventSource>();
            builder.RegisterSingleInstance<TopViewModelService, ITopViewModelService>();
            builder.RegisterSingleInstance<ActiveTabViewModelRegistry, IActiveTabViewModelRegistry>();
            builder.RegisterSingleInstance<UIThreadPolicyViolationSettingsService, IUIThreadPolicyViolationSettingsService>();
            builder.RegisterSingleInstance<DialogFragmentService, IDialogFragmentService>();
            builder.RegisterSingleInstance<DialogPostponeService, IDialogPostponeService>();
            builder.RegisterSingleInstance<TroubleshootingReportService, ITroubleshootingReportService>();
            builder.RegisterSingleInstance<ChartSettingsPersistenceService, IChartSettingsPersistenceService>();
            builder.RegisterSingleInstance<ApplicationThemeForUIThreadProvider, IApplicationThemeForUIThreadProvider>();
            builder.RegisterSingleInstance<SoftKeyboardIsVisibleValueSource, ISoftKeyboardIsVisibleValueSource>();

            // A new instance goes to every dependency that asks, so screens never share these view
            // models' state.
            builder.RegisterInstancePerDependency<SelectLanguageControlViewModel, ISelectLanguageControlViewModel>();
            // The AsSelf forms are resolved by their own class rather than through an interface.
            builder.RegisterInstancePerDependencyAsSelf<CIdAuthenticationServices>();
            builder.RegisterInstancePerDependencyAsSelf<CIdLoginViewModel>();
            builder.RegisterInstancePerDependencyAsSelf<CIdCreateAccountViewModel>();
            builder.RegisterInstancePerDependency<ForgotPasswordDialogViewModel, IForgotPasswordDialogViewModel>();
            builder.RegisterInstancePerDependency<SelectLanguageDialogViewModel, ISelectLanguageDialogViewModel>();
        }
    }
}
