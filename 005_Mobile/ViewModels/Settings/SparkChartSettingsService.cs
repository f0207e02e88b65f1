/*
 * Persists the spark chart period as a long in platform settings storage under a fixed key. A day
 * is used when nothing is stored, and PeriodChanged is raised after each real change.
 */
using System;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.ViewModels.Settings
{
    [Export(typeof(ISparkChartSettingsService))]
    public sealed class SparkChartSettingsService : ISparkChartSettingsService
    {
        private const string Key = "Settings.SparkChartPeriod";
        private readonly IPlatformSpecificSettingsStorage _storage;

        public SparkChartSettingsService(IPlatformSpecificSettingsStorage storage)
        {
            _storage = storage;
        }

        public event Action PeriodChanged;

        public SparkChartPeriod Period
        {
            get => (SparkChartPeriod)(_storage.GetLong(Key) ?? (long)SparkChartPeriod.Day);
            set
            {
                // Compares with the stored value, so reassigning the current period neither writes
                // nor fires the event.
                if (value == Period)
                {
                    return;
                }

                _storage.SetLong(Key, (long)value);
                PeriodChanged?.Invoke();
            }
        }
    }
}
