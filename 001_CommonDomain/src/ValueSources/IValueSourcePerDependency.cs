namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value source made for one consumer, which disposes it.
    /// </summary>
    public interface IValueSourcePerDependency<out T> : IValueSource<T>
    {
    }
}
