/*
 * Marker contract for the tabbed start-up performance page; it adds no members.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IStartupPerformanceTestToolViewModel : ITabbedPageViewModel
    {
    }
}
