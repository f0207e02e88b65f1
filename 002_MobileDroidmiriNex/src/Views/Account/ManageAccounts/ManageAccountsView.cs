/*
 * Builds the account management screen, a list of tappable rows for profile, credentials,
 * sessions, trading accounts and creating new live, demo or cross-broker accounts. OnLayoutCreated
 * sets each row's icons, and CreateBindings ties each row's click, enabled state or visibility to
 * a view-model command. Prebind and Localize both consult the build configuration's web-view
 * sign-in flag. Prebind uses it to hide the credentials row, and Localize uses it to choose the
 * profile row's subtitle. Titles and subtitles come from MobileStrings, some formatted with the
 * configured ID name.
 */
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Core.Framework.Extension;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public sealed class ManageAccountsView : BaseFullScreenFragment<IManageAccountsViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.view_account_manage_account;

        /// <summary>
        /// Every row is a ManageAccountItemView fetched by id on each property access, so these are
        /// valid only after the layout is inflated.
        /// </summary>
        private ManageAccountItemView UserNameItemView => FindViewById<ManageAccountItemView>(Resource.Id.UserNameItemView);
        private ManageAccountItemView CredentialsItemView => FindViewById<ManageAccountItemView>(Resource.Id.CredentialsItemView);
        private ManageAccountItemView ActiveSessionsItemView => FindViewById<ManageAccountItemView>(Resource.Id.ActiveSessionsItemView);
        private ManageAccountItemView TradingAccountsItemView => FindViewById<ManageAccountItemView>(Resource.Id.TradingAccountsItemView);
        private ManageAccountItemView NewLiveAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.NewLiveAccountItemView);
        private ManageAccountItemView NewDemoAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.NewDemoAccountItemView);
        private ManageAccountItemView NewCrossBrokerAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.NewCrossBrokerAccountItemView);

        #endregion

        #region Base methods

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Each row gets its own leading icon. Only the new live and new demo rows also get a
            // trailing forward arrow.
            UserNameItemView.SetStartDrawable(Resource.Drawable.ic_profile);
            CredentialsItemView.SetStartDrawable(Resource.Drawable.ic_email_password);
            ActiveSessionsItemView.SetStartDrawable(Resource.Drawable.ic_active_sessions);
            TradingAccountsItemView.SetStartDrawable(Resource.Drawable.ic_trading_account);
            NewLiveAccountItemView.SetStartDrawable(Resource.Drawable.ic_new_live_account);
            NewDemoAccountItemView.SetStartDrawable(Resource.Drawable.ic_new_demo_account);
            NewCrossBrokerAccountItemView.SetStartDrawable(Resource.Drawable.ic_new_cross_broker_account);

            NewLiveAccountItemView.SetOptionalEndDrawable(Resource.Drawable.ic_arrow_forward);
            NewDemoAccountItemView.SetOptionalEndDrawable(Resource.Drawable.ic_arrow_forward);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IManageAccountsViewModel>, IManageAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The rows are wired in two patterns. BindClickAndEnability makes a row clickable and
            // enabled per its command. BindVisibilityFromCommandExecutability hides a row whose
            // command cannot run. Credentials and cross-broker use plain click plus visibility.
            // Live and demo use both enability and visibility, and sessions, trading accounts and
            // the profile row rely on enability alone. The profile row's Title follows the current
            // user name.
            bindingSet
                .BindProperty(UserNameItemView, v => v.Title, vm => vm.CurrentCIdDetailsViewModel.UserName, MvxBindingMode.Default)
                .BindClickAndEnability(UserNameItemView, vm => vm.ManageCtidCommand)
                .BindClick(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                .BindVisibilityFromCommandExecutability(CredentialsItemView, vm => vm.ManageCredentialsCommand)
                .BindClickAndEnability(ActiveSessionsItemView, vm => vm.ManageSessionsCommand)
                .BindClickAndEnability(TradingAccountsItemView, vm => vm.OpenTradingAccountsCommand)
                .BindClickAndEnability(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindVisibilityFromCommandExecutability(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindClickAndEnability(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindVisibilityFromCommandExecutability(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindClick(NewCrossBrokerAccountItemView, vm => vm.OpenCrossBrokerAccountCommand)
                .BindVisibilityFromCommandExecutability(NewCrossBrokerAccountItemView, vm => vm.OpenCrossBrokerAccountCommand)
                .BindProperty(NewDemoAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateDemoAccountOpensWebPage, MvxBindingMode.OneWay)
                .BindProperty(NewLiveAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateLiveAccountOpensWebPage, MvxBindingMode.OneWay);
        }

        /// <summary>
        /// When web-view sign-in is enabled, the credentials row is set to Gone before the base
        /// Prebind runs and returns the bind mode.
        /// </summary>
        public override BindMode Prebind(IManageAccountsViewModel viewModel)
        {
            if (IsWebViewSignInEnabled())
            {
                CredentialsItemView.Visibility = ViewStates.Gone;
            }

            return base.Prebind(viewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The subtitle depends on sign-in mode: with web-view sign-in it is the plain
            // ManageProfile text, otherwise the manage template is formatted with the configured
            // ID name.
            UserNameItemView.Subtitle = IsWebViewSignInEnabled()
                ? MobileStrings.ManageProfile
                : MobileStrings.CurrentCIdDetailsViewModel_Manage_0.Format(DroidBuildConfiguration.Instance.MiriNexIdName);

            CredentialsItemView.Title = MobileStrings.Credentials;
            // The credentials subtitle also inserts the configured ID name into its template,
            // whatever the sign-in mode.
            CredentialsItemView.Subtitle = MobileStrings.ManageAccountsView_Manage_0_EmailPassword
                .Format(DroidBuildConfiguration.Instance.MiriNexIdName);

            ActiveSessionsItemView.Title = MobileStrings.ManageAccountsView_ActiveSessions;
            ActiveSessionsItemView.Subtitle = MobileStrings.ManageAccountsView_ViewAndRevokeActiveSessions;

            TradingAccountsItemView.Title = MobileStrings.Trading_Accounts;
            TradingAccountsItemView.Subtitle = MobileStrings.ManageAccountsView_EditAccountsNameAndVisibility;

            NewLiveAccountItemView.Title = MobileStrings.ManageAccountsView_NewLiveAccount;
            NewLiveAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewLiveTradingAccount;

            NewDemoAccountItemView.Title = MobileStrings.ManageAccountsView_NewDemoAccount;
            NewDemoAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewDemoTradingAccount;

            NewCrossBrokerAccountItemView.Title = MobileStrings.ManageAccountsView_NewTradingAccount;
            NewCrossBrokerAccountItemView.Subtitle = MobileStrings.ManageAccountsView_CreateNewTradingAccount;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the flag fresh from the build configuration singleton each time, so Prebind and
        /// Localize see the same setting.
        /// </summary>
        private static bool IsWebViewSignInEnabled()
        {
            return DroidBuildConfiguration.Instance.IsWebViewSignInEnabled;
        }

        #endregion
    }
}
