using Core.Container;

namespace Mobile.Infrastructure
{
    public interface IMainContainerFactory
    {
        /// <summary>
        /// Creates the main container as a child scope of the root container.
        /// </summary>
        ILifetimeScope Create();
    }
}
