/*
 * Supplies the folder path for the trade statistic cache.
 */
namespace Common.Domain.Application
{
    public interface ITradeStatisticCacheFolderPathService
    {
        string GetStatisticCacheFolder();
    }
}
