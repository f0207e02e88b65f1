using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// Read-only items of a repository; Changed is raised after every change.
    /// </summary>
    public interface IRepositoryItems<out T> : IReadOnlyCollection<T>
    {
        event Action Changed;
    }
}
