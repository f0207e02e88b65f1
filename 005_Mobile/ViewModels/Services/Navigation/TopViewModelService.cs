using System.Linq;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Services.Navigation
{
    public class TopViewModelService : ITopViewModelService
    {
        private readonly IUIThreadBackStack _backStack;

        public TopViewModelService(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
        }

        public object CurrentTabViewModel => _backStack.BackStack.LastOrDefault()?.ViewModel;
    }
}
