using Core.Container;
using Core.Container.Build;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    /// <summary>
    /// Builds the root container: the services that live as long as the process.
    /// </summary>
    public class RootContainerFactory : IBootstrapperRootContainerFactory
    {
        public IContainer Create()
        {
            var builder = new ContainerBuilder();
            FillRegistrations(builder);
            return builder.Build();
        }

        protected virtual void FillRegistrations(ContainerBuilder builder)
        {
            builder.RegisterModule(new Common.Domain.AssemblyModuleForRootContainer());
            builder.RegisterModule(new AssemblyModuleForRootContainer());
        }
    }
}
