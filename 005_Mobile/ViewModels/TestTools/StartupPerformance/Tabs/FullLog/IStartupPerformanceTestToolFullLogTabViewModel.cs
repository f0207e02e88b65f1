/*
 * Tab contract exposing the start-up log as one text and a command that copies it to the
 * clipboard.
 */
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
    public interface IStartupPerformanceTestToolFullLogTabViewModel : ITabViewModel
    {
        string FullLog { get; }

        IMobileCommand CopyFullReportToClipboardCommand { get; }
    }
}
