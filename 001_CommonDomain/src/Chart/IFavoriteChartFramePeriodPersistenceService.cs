/*
 * Keeps favourite chart frame periods as a repository collection, with add and remove operations.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Chart
{
    public interface IFavoriteChartFramePeriodPersistenceService
    {
        IRepositoryItems<ChartFramePeriod> Items { get; }

        void AddFavorite(ChartFramePeriod chartFramePeriod);
        void RemoveFavorite(ChartFramePeriod chartFramePeriod);
    }
}
