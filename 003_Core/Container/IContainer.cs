namespace Core.Container
{
    /// <summary>
    /// The root lifetime scope, built by <see cref="Build.ContainerBuilder"/>.
    /// </summary>
    public interface IContainer : ILifetimeScope
    {
    }
}
