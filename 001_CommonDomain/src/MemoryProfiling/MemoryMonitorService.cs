using System.Collections.Generic;
using System.Threading;

namespace Common.Domain.MemoryProfiling
{
    /// <summary>
    /// Counts the tracked objects made, by type, and how many are still alive; views and
    /// listeners call Add when made and Remove when finalized or disposed.
    /// </summary>
    public static class MemoryMonitorService
    {
        private static readonly Dictionary<string, int> _createdByType = new Dictionary<string, int>();
        private static int _aliveCount;

        public static int AliveCount => _aliveCount;

        public static void Add(object trackedObject)
        {
            string typeName = trackedObject.GetType().Name;
            lock (_createdByType)
            {
                _createdByType.TryGetValue(typeName, out int count);
                _createdByType[typeName] = count + 1;
            }

            Interlocked.Increment(ref _aliveCount);
        }

        public static void Remove()
        {
            Interlocked.Decrement(ref _aliveCount);
        }

        public static IReadOnlyDictionary<string, int> GetCreatedByType()
        {
            lock (_createdByType)
                return new Dictionary<string, int>(_createdByType);
        }
    }
}
