/*
 * Backs a first-account screen that shows the signed-in user's id and offers two commands, which
 * open the standalone demo and live account screens through the navigation service.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount.Elronex
{
    /// <summary>
    /// Elronex's first-account screen: the user's id and the way to a demo or a live account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ElronexCreateAccountViewModel))]
    public class ElronexCreateAccountViewModel : ViewModelBase, INavigatableViewModel
    {
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public ElronexCreateAccountViewModel(ICIdLoggedInUserService loggedInUserService, INavigationService navigationService)
        {
            _loggedInUserService = loggedInUserService;
            DemoAccountPageCommand = new MobileCommand(navigationService.Navigate<CreateDemoAccountViewModel>);
            LiveAccountPageCommand = new MobileCommand(navigationService.Navigate<CreateLiveAccountViewModel>);
        }

        public string AnalyticScreenId => "Create account";

        /// <summary>
        /// Read on each access: "ID: " followed by the user id when someone is logged in, and empty
        /// text when LoggedInUser is null.
        /// </summary>
        public string IdString => _loggedInUserService.LoggedInUser is { } user ? "ID: " + user.UserId : string.Empty;

        public IMobileCommand DemoAccountPageCommand { get; }

        public IMobileCommand LiveAccountPageCommand { get; }
    }
}
