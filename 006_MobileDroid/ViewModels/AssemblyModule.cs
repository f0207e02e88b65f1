using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.ViewModels.Main.Progress;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Main-container view models and view services of the shared Android layer.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<NavigationProgressViewModel, INavigationProgressViewModel>();
        }
    }
}
