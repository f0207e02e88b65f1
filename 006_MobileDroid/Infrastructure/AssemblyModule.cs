using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Droid.Infrastructure
{
    /// <summary>
    /// Main-container services of the shared Android layer.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
