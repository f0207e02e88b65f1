/*
 * Marker contract for the tabbed memory traffic page; it adds no members.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficReportTestToolViewModel : ITabbedPageViewModel
    {
    }
}
