using System.Threading;

namespace Core.Framework.Extension.Instrumentation
{
    /// <summary>
    /// Gives objects an id that is unique while the process runs, for telling instances apart in logs.
    /// </summary>
    public static class RuntimeIdProvider
    {
        private static long _lastId;

        public static long GenerateId()
        {
            return Interlocked.Increment(ref _lastId);
        }
    }
}
