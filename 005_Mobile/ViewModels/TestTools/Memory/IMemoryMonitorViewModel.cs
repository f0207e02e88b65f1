/*
 * Defines the memory monitor screen: four chart series of samples, the latest alive, allocated and
 * collected counts, the heap size in megabytes and a recording flag. It also has commands to reset
 * the counts, force a collection, trim the oldest samples, open a report and toggle recording.
 * Changes reach the view through property change notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryMonitorViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<double> MemoryTrackingObjectsChartPoints { get; }

        IReadOnlyList<double> MemoryTrackingObjectsAllocatedPerPeriodChartPoints { get; }

        IReadOnlyList<double> MemoryTrackingObjectsCollectedPerPeriodChartPoints { get; }

        IReadOnlyList<double> ManagedMemoryUsedChartPoints { get; }

        int? MemoryTrackingObjectsCount { get; }

        bool IsRecording { get; }

        int? CustomValue { get; }

        double? ManagedMegabytes { get; }

        int? AllocatedCount { get; }

        int? CollectedCount { get; }

        IMobileCommand ResetTrafficStatisticsCommand { get; }

        IMobileCommand CollectGarbageCommand { get; }

        IMobileCommand Remove10TicksFromMemoryTrackingObjectsDataCommand { get; }

        IMobileCommand OpenReportCommand { get; }

        IMobileCommand ToggleRecordingCommand { get; }
    }
}
