/*
 * Tabbed full-screen fragment for the memory traffic report view model; with no members of its
 * own, all of its behaviour comes from BaseFullScreenTabbedFragment.
 */
using Android.Content;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficReportTestToolView : BaseFullScreenTabbedFragment<IMemoryTrafficReportTestToolViewModel>
    {
    }
}
