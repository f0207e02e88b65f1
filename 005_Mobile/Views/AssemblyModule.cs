using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Views
{
    /// <summary>
    /// Main-container services shared by the platforms' views.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
