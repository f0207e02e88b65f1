using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Root-container services of the Android view-model layer.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
