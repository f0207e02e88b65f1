/*
 * Keys the allocation lists sort by, each in descending order.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public enum MemoryTrafficTestToolAllocationsSortingOrder
    {
        Allocated,
        Remaining
    }
}
