using Core.Container.Build;

namespace Core.Container.Modules
{
    /// <summary>
    /// Registers the services of one assembly.
    /// </summary>
    public interface IAssemblyModule
    {
        void RegisterServices(IContainerBuilder builder);
    }
}
