using System;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// A value that tells its readers when it has to be read again.
    /// </summary>
    public interface IValueSource<out T> : IDisposable
    {
        T Value { get; }

        event Action Invalidated;
    }
}
