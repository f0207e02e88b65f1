/*
 * Declares the bindable contract of a live-account form; it raises property change notifications,
 * so views can follow the currency selection and the summary text.
 */
using System.Collections;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount.Live
{
    public interface ICreateLiveAccountFormViewModel : INotifyPropertyChanged
    {
        IEnumerable Currencies { get; }

        object Currency { get; set; }

        IMobileCommand CreateAccountCommand { get; }

        IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }

        string Summary { get; }
    }
}
