namespace Core.Container.Attributes
{
    /// <summary>
    /// How the container creates and keeps an exported class.
    /// </summary>
    public enum InstanceKind
    {
        /// <summary>One instance per container, created on first use.</summary>
        SingleInstance,

        /// <summary>Same as <see cref="SingleInstance"/>.</summary>
        Singleton,

        /// <summary>A new instance for every resolve; the caller owns it.</summary>
        MultiInstance,

        /// <summary>A new instance for every resolve; the container disposes it with its scope.</summary>
        MultiInstanceDisposable,

        /// <summary>A new instance for every resolve, made by factories with explicit arguments; the caller owns it.</summary>
        Manual
    }
}
