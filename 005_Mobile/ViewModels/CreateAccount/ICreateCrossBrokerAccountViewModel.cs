/*
 * Declares the bindable surface of a screen that opens a live or demo account with a chosen
 * broker: the broker list and its selection, switches between the two account kinds, permission
 * and loading flags, commands that create by link, and embedded forms for creating in the app.
 */
using System.Collections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount
{
    public interface ICreateCrossBrokerAccountViewModel : INavigatableViewModel
    {
        /// <summary>
        /// Brokers and SelectedBroker are untyped, so nothing here ties the selection to an item of
        /// this list.
        /// </summary>
        IEnumerable Brokers { get; }

        object SelectedBroker { get; set; }

        bool IsLiveSelected { get; set; }

        bool IsDemoSelected { get; set; }

        bool IsLiveAccountCreationAllowed { get; }

        bool IsDemoAccountCreationAllowed { get; }

        bool IsBrokerConfigurationLoading { get; }

        bool IsGuiSettingsLoading { get; }

        IMobileCommand CreateLiveAccountByLinkCommand { get; }

        IMobileCommand CreateDemoAccountByLinkCommand { get; }

        ICreateLiveAccountFormViewModel LiveFormViewModel { get; }

        ICreateDemoAccountFormViewModel DemoFormViewModel { get; }

        bool IsLiveAccountInAppCreationAllowed { get; }

        bool IsDemoAccountInAppCreationAllowed { get; }
    }
}
