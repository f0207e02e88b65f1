using System.Threading.Tasks;
using Core.Framework.Extension.Application;

namespace Common.Domain.Application
{
    /// <summary>
    /// Reaches the root container (the one that outlives screens and the main container) from code
    /// the container does not create. The root bootstrapper sets it as soon as the root container
    /// is built.
    /// </summary>
    public static class RootResolver
    {
        public static Resolver Instance { get; } = new Resolver();

        /// <summary>Completes when the root container is set.</summary>
        public static Task InitializedTask => Instance.InitializedTask;
    }
}
