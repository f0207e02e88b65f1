using Common.Domain.Repositories.Collections;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// Items replaced all at once.
    /// </summary>
    public interface IResettableRepositoryItems<out T> : IRepositoryItems<T>
    {
    }
}
