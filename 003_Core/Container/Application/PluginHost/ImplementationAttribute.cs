using System;

namespace Core.Container.Application.PluginHost
{
    /// <summary>
    /// Marks a class as the implementation of its interface that a module registers explicitly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ImplementationAttribute : Attribute
    {
    }
}
