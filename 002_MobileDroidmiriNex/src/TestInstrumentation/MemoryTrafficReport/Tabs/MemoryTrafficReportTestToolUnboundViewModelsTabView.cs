/*
 * Tab fragment for the unbound view models tab; it supplies only its layout resource and adds no
 * bindings of its own.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs
{
    public class MemoryTrafficReportTestToolUnboundViewModelsTabView : TabFragment<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel>
    {
        protected override int LayoutId => 2131427724;
    }
}
