using System.Collections.Generic;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Warmup
{
    /// <summary>
    /// Runs every registered warm-up service once on the UI thread, behind all other queued work.
    /// </summary>
    public class WarmUpServiceManager
    {
        public WarmUpServiceManager(IEnumerable<IWarmUpService> warmUpServices, IUIThreadDispatcher uiThreadDispatcher)
        {
            foreach (IWarmUpService warmUpService in warmUpServices)
            {
                uiThreadDispatcher.ExecuteAsync(warmUpService.WarmUp, DispatcherPriority.Background);
            }
        }
    }
}
