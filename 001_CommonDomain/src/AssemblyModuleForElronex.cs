/*
 * Declares an assembly module whose RegisterServices adds nothing to the container.
 */
namespace Common.Domain
{
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Modules;

    public class AssemblyModuleForElronex : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
