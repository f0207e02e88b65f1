using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using NSubstitute;

namespace Mobile.Tests
{
    /// <summary>
    /// A substitute navigation service that creates the view models it is handed a factory for, as the service does on
    /// the main thread, and shows them through <see cref="INavigationService.Navigate(INavigatableViewModel)"/>, where
    /// tests look for them.
    /// </summary>
    internal static class NavigationSubstitute
    {
        public static INavigationService Create()
        {
            var navigation = Substitute.For<INavigationService>();
            navigation.When(n => n.Navigate(Arg.Any<Func<INavigatableViewModel>>()))
                .Do(call => navigation.Navigate(call.Arg<Func<INavigatableViewModel>>()()));
            return navigation;
        }
    }
}
