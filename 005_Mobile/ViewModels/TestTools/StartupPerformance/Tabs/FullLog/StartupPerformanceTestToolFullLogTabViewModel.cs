/*
 * Builds the full start-up report once, when the view model is constructed, and serves it as fixed
 * text. Measures recorded later do not appear until a new instance is made.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.Clipboard;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
    /// <summary>
    /// The whole start-up report as an indented tree of measures.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolFullLogTabViewModel))]
    public sealed class StartupPerformanceTestToolFullLogTabViewModel : ViewModelBase, IStartupPerformanceTestToolFullLogTabViewModel
    {
        public StartupPerformanceTestToolFullLogTabViewModel(IClipboardService clipboardService)
        {
            FullLog = PerformanceMeasures.FullLog();
            // The command copies the stored FullLog, so it copies exactly the text on screen. It
            // can run only while that text is non-empty.
            CopyFullReportToClipboardCommand = new MobileCommand(() => clipboardService.SetText(FullLog), () => !string.IsNullOrEmpty(FullLog));
        }

        public string Title => "Full log";

        public string FullLog { get; }

        public IMobileCommand CopyFullReportToClipboardCommand { get; }
    }
}
