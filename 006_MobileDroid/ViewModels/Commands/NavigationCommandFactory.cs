/*
 * Android class implementing the shared INavigationCommandFactory contract.
 */
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.Droid.ViewModels.Commands
{
    public class NavigationCommandFactory : INavigationCommandFactory
    {
    }
}
