using System;

namespace Common.Domain.Context
{
    /// <summary>
    /// A value shared by the screens of one flow; ValueChanged is raised when it changes.
    /// </summary>
    public interface IContext<out T>
    {
        long RuntimeId { get; }

        T Value { get; }

        event Action ValueChanged;
    }
}
