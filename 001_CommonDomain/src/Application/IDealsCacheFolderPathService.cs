/*
 * Supplies the folder path for the light deals cache.
 */
namespace Common.Domain.Application
{
    public interface IDealsCacheFolderPathService
    {
        string GetLightDealsCacheFolder();
    }
}
