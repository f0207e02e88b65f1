/*
 * Supplies the start and end dates of the initial chart range, and a start date derived from a
 * given end date and frame period.
 */
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using System;

namespace Common.Domain.Chart
{
    public interface ITimeFramePeriodsService : IReadyStatusProvider
    {
        DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod);

        DateTime GetInitialEndDate();

        DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate);
    }
}
