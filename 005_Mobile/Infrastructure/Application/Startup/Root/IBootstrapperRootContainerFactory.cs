/*
 * Contract for building the root dependency container used at startup.
 */
using Core.Container;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    public interface IBootstrapperRootContainerFactory
    {
        IContainer Create();
    }
}
