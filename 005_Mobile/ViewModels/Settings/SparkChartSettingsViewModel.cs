/*
 * Lets the user pick the spark chart period from three fixed options. The selection is read from
 * and written to the spark chart settings service, which persists it. An analytics event carrying
 * the current period name is tracked once, when the view model is created.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// The choice of the time the watchlist's spark charts span.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SparkChartSettingsViewModel))]
    public sealed class SparkChartSettingsViewModel : ViewModelBase
    {
        private readonly ISparkChartSettingsService _settings;

        public SparkChartSettingsViewModel(ISparkChartSettingsService settings, IAnalyticService analyticService)
        {
            _settings = settings;
            Options = new IListOptionViewModelWithValue<SparkChartPeriod>[]
            {
                new ListOptionViewModelWithValue<SparkChartPeriod>(SparkChartPeriod.Day, "1 day"),
                new ListOptionViewModelWithValue<SparkChartPeriod>(SparkChartPeriod.Week, "1 week"),
                new ListOptionViewModelWithValue<SparkChartPeriod>(SparkChartPeriod.Month, "1 month")
            };
            // Tracked in the constructor, so with the multi-instance export each new instance
            // counts one opening.
            analyticService.Track(new SparkChartsSettingsOpenedEvent(settings.Period.ToString()));
        }

        public IReadOnlyList<IListOptionViewModelWithValue<SparkChartPeriod>> Options { get; }

        public IListOptionViewModelWithValue<SparkChartPeriod> SelectedSparkChartPeriod
        {
            // A stored period outside the three options shows as one day.
            get => Options.FirstOrDefault(option => option.Value == _settings.Period) ?? Options[0];
            set
            {
                // Null or the current period is ignored, so no write or event happens.
                if (value == null || value.Value == _settings.Period)
                {
                    return;
                }

                _settings.Period = value.Value;
                RaisePropertyChanged();
            }
        }
    }
}
