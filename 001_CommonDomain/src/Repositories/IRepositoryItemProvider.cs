using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories
{
    /// <summary>
    /// Gives one item of a repository; ItemReplaced is raised when another item takes its place.
    /// </summary>
    public interface IRepositoryItemProvider<out T> : IReadyStatusProviderExtended
    {
        T Item { get; }

        event Action ItemReplaced;
    }
}
