/*
 * Reports the view at the top of the UI-thread back stack as the top fragment.
 */
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class TopFragmentUIThreadService : ITopFragmentUIThreadService
    {
        private readonly IUIThreadBackStack _backStack;

        public TopFragmentUIThreadService(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
        }

        public object TopFragment => _backStack.TopView;
    }
}
