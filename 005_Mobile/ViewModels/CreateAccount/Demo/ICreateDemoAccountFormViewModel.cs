/*
 * Contract a demo-account screen binds to, implemented by CreateDemoAccountFormViewModel; Currency
 * is typed object so a picker can bind it, and Summary changes arrive through
 * INotifyPropertyChanged.
 */
using System.Collections;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    public interface ICreateDemoAccountFormViewModel : INotifyPropertyChanged
    {
        IEnumerable Currencies { get; }

        object Currency { get; set; }

        DepositViewModel DepositViewModel { get; }

        IMobileCommand CreateAccountCommand { get; }

        IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }

        string Summary { get; }
    }
}
