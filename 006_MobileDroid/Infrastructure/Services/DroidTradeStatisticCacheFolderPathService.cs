using System.IO;
using Common.Domain.Application;
using Core.Container.Attributes;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Trade statistics are kept in the app's cache folder on the device.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITradeStatisticCacheFolderPathService))]
    public class DroidTradeStatisticCacheFolderPathService : ITradeStatisticCacheFolderPathService
    {
        public string GetStatisticCacheFolder()
        {
            return Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "TradeStatistics");
        }
    }
}
