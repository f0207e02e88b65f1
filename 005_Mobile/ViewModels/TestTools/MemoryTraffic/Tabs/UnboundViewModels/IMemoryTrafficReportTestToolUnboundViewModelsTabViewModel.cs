/*
 * Marker contract for the unbound view models tab; it adds no members.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
    public interface IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel : ITabViewModel
    {
    }
}
