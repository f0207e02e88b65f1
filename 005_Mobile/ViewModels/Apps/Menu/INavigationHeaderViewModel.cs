using System.ComponentModel;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Selector;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The top of the side menu: the signed-in user, the account picker and the broker logo.
    /// </summary>
    public interface INavigationHeaderViewModel : INotifyPropertyChanged
    {
        ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        /// <summary>Taps on the logo; five quick taps write a troubleshooting report.</summary>
        IMobileCommand TroubleshootingClickCommand { get; }

        IMobileCommand OpenAccountCommand { get; }

        IMobileCommand ShowManageAccountsCommand { get; }
    }
}
