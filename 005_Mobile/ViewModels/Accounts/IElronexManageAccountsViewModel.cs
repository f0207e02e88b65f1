/*
 * Contract for the broker-branded accounts screen: four navigation commands, plus flags telling
 * the view whether creating a demo or live account opens a web page.
 */
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts
{
    public interface IElronexManageAccountsViewModel : INavigatableViewModel
    {
        IMobileCommand OpenMyElronexCommand { get; }

        IMobileCommand OpenTradingAccountsCommand { get; }

        IMobileCommand OpenLiveAccountCommand { get; }

        IMobileCommand OpenDemoAccountCommand { get; }

        bool IsCreateDemoAccountOpensWebPage { get; }

        bool IsCreateLiveAccountOpensWebPage { get; }
    }
}
