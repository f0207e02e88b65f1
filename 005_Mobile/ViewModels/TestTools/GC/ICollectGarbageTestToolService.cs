namespace Mobile.ViewModels.TestTools.GC
{
    /// <summary>
    /// The test tool that forces a garbage collection.
    /// </summary>
    public interface ICollectGarbageTestToolService
    {
    }
}
