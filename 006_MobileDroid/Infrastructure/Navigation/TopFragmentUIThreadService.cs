using Core.Framework.Extension.Application;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Reads the top view of the UI thread's back stack, which lives in the main container.
    /// </summary>
    public class TopFragmentUIThreadService : ITopFragmentUIThreadService
    {
        public object TopFragment => Resolver.Instance.IsInitialized
            ? Resolver.Instance.Resolve<IUIThreadBackStack>().TopView
            : null;
    }
}
