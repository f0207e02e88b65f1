namespace Mobile.Droid.Infrastructure.Warmup
{
    /// <summary>
    /// Work done once in idle time so that the first real use is fast (JIT, caches, inflaters).
    /// </summary>
    public interface IWarmUpService
    {
        void WarmUp();
    }
}
