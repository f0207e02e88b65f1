namespace Common.Domain
{
    using System.CodeDom.Compiler;
    using Core.Container.Build;
    using Core.Container.Modules;

    [GeneratedCode("cDeployer", null)]
    public class GeneratedAssemblyModule : IAssemblyModule
    {
        /// <inheritdoc />
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
