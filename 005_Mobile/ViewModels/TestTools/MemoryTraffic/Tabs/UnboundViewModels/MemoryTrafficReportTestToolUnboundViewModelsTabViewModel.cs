using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
    /// <summary>
    /// The tab whose layout lists the view models left without a view.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MemoryTrafficReportTestToolUnboundViewModelsTabViewModel))]
    public sealed class MemoryTrafficReportTestToolUnboundViewModelsTabViewModel : ViewModelBase, IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel
    {
        public string Title => "Unbound view models";
    }
}
