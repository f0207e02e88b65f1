/*
 * Exposes a settable spark chart period plus an event raised on change.
 */
using System;

namespace Mobile.ViewModels.Settings
{
    public interface ISparkChartSettingsService
    {
        SparkChartPeriod Period { get; set; }

        event Action PeriodChanged;
    }
}
