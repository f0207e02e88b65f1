/*
 * Contract for the general accounts screen. It covers the identity details, three commands for
 * managing the identity on its site, navigation to the accounts list and to demo, live and
 * cross-broker creation. It also has the same two web-page flags as the broker-branded screen.
 */
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts
{
    public interface IManageAccountsViewModel : INavigatableViewModel
    {
        ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        IMobileCommand ManageCtidCommand { get; }

        IMobileCommand ManageCredentialsCommand { get; }

        IMobileCommand ManageSessionsCommand { get; }

        IMobileCommand OpenTradingAccountsCommand { get; }

        IMobileCommand OpenLiveAccountCommand { get; }

        IMobileCommand OpenDemoAccountCommand { get; }

        IMobileCommand OpenCrossBrokerAccountCommand { get; }

        bool IsCreateDemoAccountOpensWebPage { get; }

        bool IsCreateLiveAccountOpensWebPage { get; }
    }
}
