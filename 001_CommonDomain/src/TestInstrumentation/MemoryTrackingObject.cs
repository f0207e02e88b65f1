using Common.Domain.MemoryProfiling;

namespace Common.Domain.TestInstrumentation
{
    /// <summary>
    /// Base of objects counted by the memory monitor from their making to their finalization.
    /// </summary>
    public abstract class MemoryTrackingObject
    {
        protected MemoryTrackingObject()
        {
            MemoryMonitorService.Add(this);
        }

        ~MemoryTrackingObject()
        {
            MemoryMonitorService.Remove();
        }
    }
}
