using System;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Common.Domain.Chart
{
    /// <summary>
    /// The first range a chart loads: enough bars of the period to fill a screen, ending now.
    /// Frames not made of time (ticks, Renko, range) start one day back.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITimeFramePeriodsService))]
    public class TimeFramePeriodsService : ReadyStatusProviderBase, ITimeFramePeriodsService
    {
        private const int InitialBarCount = 200;
        private readonly ILocalTimeService _localTimeService;

        public TimeFramePeriodsService(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
            IsReady = true;
        }

        public DateTime GetInitialEndDate()
        {
            return _localTimeService.UtcNow;
        }

        public DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod)
        {
            return GetStartDateByEndDate(chartFramePeriod, GetInitialEndDate());
        }

        public DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate)
        {
            bool isTimeBased = chartFramePeriod.Type == ChartFramePeriodType.TimeFrame || chartFramePeriod.Type == ChartFramePeriodType.HeikinAshiFrame;
            TimeSpan range = isTimeBased
                ? TimeSpan.FromMinutes(Math.Max(1, chartFramePeriod.Value) * (double)InitialBarCount)
                : TimeSpan.FromDays(1);
            return endDate - range;
        }
    }
}
