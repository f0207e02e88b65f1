/*
 * Android class implementing the shared ICollectGarbageTestToolService contract.
 */
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.Droid.ViewModels.Instrumentation
{
    public class DroidCollectGarbageTestToolService : ICollectGarbageTestToolService
    {
    }
}
