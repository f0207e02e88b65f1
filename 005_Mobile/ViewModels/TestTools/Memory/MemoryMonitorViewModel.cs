/*
 * While recording, samples object counts and heap size every second and keeps them as chart
 * series. A timer, started and stopped by the toggle command, posts each sample to the UI thread.
 * From the tracked-object totals, each sample derives how many objects were made and collected
 * since the previous one, adds these to the running totals and republishes every series. The
 * last-created and last-alive baselines are shared by sampling and the traffic reset, and both
 * move them forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// While recording, samples every second the tracked objects alive, made and collected since the
    /// last sample, and the managed heap; the samples are drawn as charts.
    /// </summary>
    [Export(typeof(IMemoryMonitorViewModel), InstanceKind.MultiInstance)]
    public sealed class MemoryMonitorViewModel : ViewModelBase, IMemoryMonitorViewModel, IDisposable
    {
        private static readonly TimeSpan _period = TimeSpan.FromSeconds(1);

        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Each list gets one value per sample and all four stay in step so the charts line up;
        /// only RemoveFirstTicks trims them.
        /// </summary>
        private readonly List<double> _alive = new List<double>();
        private readonly List<double> _allocated = new List<double>();
        private readonly List<double> _collected = new List<double>();
        private readonly List<double> _managed = new List<double>();
        private Timer _timer;
        private int _lastCreated;
        private int _lastAlive;

        public MemoryMonitorViewModel(IUIThreadDispatcher uiThreadDispatcher, INavigationService navigationService)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            ResetTrafficStatisticsCommand = new MobileCommand(ResetTraffic);
            CollectGarbageCommand = new MobileCommand(CollectGarbage);
            Remove10TicksFromMemoryTrackingObjectsDataCommand = new MobileCommand(RemoveFirstTicks);
            OpenReportCommand = new MobileCommand(navigationService.Navigate<MemoryReportViewModel>);
            ToggleRecordingCommand = new MobileCommand(ToggleRecording);
            // The baselines start from now, so the first sample counts only objects made after the
            // monitor opened.
            _lastCreated = CreatedCount;
            _lastAlive = MemoryMonitorService.AliveCount;
        }

        public IReadOnlyList<double> MemoryTrackingObjectsChartPoints { get; private set; } = new double[0];

        public IReadOnlyList<double> MemoryTrackingObjectsAllocatedPerPeriodChartPoints { get; private set; } = new double[0];

        public IReadOnlyList<double> MemoryTrackingObjectsCollectedPerPeriodChartPoints { get; private set; } = new double[0];

        public IReadOnlyList<double> ManagedMemoryUsedChartPoints { get; private set; } = new double[0];

        public int? MemoryTrackingObjectsCount { get; private set; }

        public bool IsRecording => _timer != null;

        /// <summary>The garbage collections of generation 0 so far.</summary>
        public int? CustomValue { get; private set; }

        public double? ManagedMegabytes { get; private set; }

        public int? AllocatedCount { get; private set; }

        public int? CollectedCount { get; private set; }

        public IMobileCommand ResetTrafficStatisticsCommand { get; }

        public IMobileCommand CollectGarbageCommand { get; }

        public IMobileCommand Remove10TicksFromMemoryTrackingObjectsDataCommand { get; }

        public IMobileCommand OpenReportCommand { get; }

        public IMobileCommand ToggleRecordingCommand { get; }

        public void Dispose()
        {
            _timer?.Dispose();
            _timer = null;
        }

        /// <summary>
        /// Gives the total of objects made across all types, summed from the per-type counts.
        /// </summary>
        private static int CreatedCount => MemoryMonitorService.GetCreatedByType().Values.Sum();

        private void ToggleRecording()
        {
            if (_timer == null)
            {
                // The first sample runs at once, then one runs every second. Sample runs on the UI
                // thread, so its property updates are raised there.
                _timer = new Timer(_ => _uiThreadDispatcher.ExecuteAsync(Sample), null, TimeSpan.Zero, _period);
            }
            else
            {
                // Stopping reuses Dispose, which clears the timer and so makes IsRecording false;
                // the series are kept.
                Dispose();
            }

            RaisePropertyChanged(nameof(IsRecording));
        }

        private void Sample()
        {
            int created = CreatedCount;
            int alive = MemoryMonitorService.AliveCount;
            int allocated = created - _lastCreated;
            // The collected count is inferred as made minus the net change in alive. Example: 50
            // made while alive went from 200 to 230 gives 20 collected; a negative result is
            // clamped to 0.
            int collected = Math.Max(0, allocated - (alive - _lastAlive));
            _lastCreated = created;
            _lastAlive = alive;
            double managed = System.GC.GetTotalMemory(false) / (1024.0 * 1024);

            _alive.Add(alive);
            _allocated.Add(allocated);
            _collected.Add(collected);
            _managed.Add(managed);
            MemoryTrackingObjectsCount = alive;
            // The running totals start as null and grow with each sample until reset.
            AllocatedCount = (AllocatedCount ?? 0) + allocated;
            CollectedCount = (CollectedCount ?? 0) + collected;
            ManagedMegabytes = Math.Round(managed, 1);
            CustomValue = System.GC.CollectionCount(0);
            Publish();
        }

        private void ResetTraffic()
        {
            // Resets the running totals and baselines but keeps the chart series.
            MemoryTrafficRecorder.Reset();
            _lastCreated = CreatedCount;
            _lastAlive = MemoryMonitorService.AliveCount;
            AllocatedCount = 0;
            CollectedCount = 0;
            Publish();
        }

        private void CollectGarbage()
        {
            // Collects, waits for finalizers, then collects again, so objects freed by finalizers
            // are reclaimed too. The effect shows only at the next sample, because nothing is
            // published here.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        private void RemoveFirstTicks()
        {
            foreach (List<double> points in new[] { _alive, _allocated, _collected, _managed })
            {
                // Removes up to ten of the oldest samples from each series, or fewer when a series
                // is shorter.
                points.RemoveRange(0, Math.Min(10, points.Count));
            }

            Publish();
        }

        private void Publish()
        {
            // Each series is copied into a new array, so a bound chart gets a new value rather
            // than a list changing under it. The empty name then announces every property.
            MemoryTrackingObjectsChartPoints = _alive.ToArray();
            MemoryTrackingObjectsAllocatedPerPeriodChartPoints = _allocated.ToArray();
            MemoryTrackingObjectsCollectedPerPeriodChartPoints = _collected.ToArray();
            ManagedMemoryUsedChartPoints = _managed.ToArray();
            RaisePropertyChanged(string.Empty);
        }
    }
}
