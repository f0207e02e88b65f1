/*
 * Blotter items with loading status: Items holds the loaded entries, HasUpdates and HasMoreHistory
 * are observable flags, and RequestUpdates, RequestMoreHistory and Refresh return nothing, so
 * callers watch Items and those flags for results.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Blotter.Events;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;

namespace Common.Domain.Blotter
{
    public interface IBlotterItemRepository : ILoadingStatusProvider
    {
        IRepositoryItems<IBlotterItem> Items { get; }
        IValueSource<bool> HasUpdates { get; }
        IValueSource<bool> HasMoreHistory { get; }
        void RequestUpdates();
        void RequestMoreHistory();
        void Refresh();
    }
}
