using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Indicators.Internals;
using Core.Framework.Extension.System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// An indicator added to the chart with its editable parameters: periods, source series, line colour, and the
    /// moving average kind for moving averages. <see cref="Changed"/> is raised when a parameter changes.
    /// </summary>
    public sealed class ChartIndicator
    {
        private static readonly IReadOnlyList<string> Sources = new[] { "Close", "Open", "High", "Low" };

        public ChartIndicator(string name)
        {
            Name = name;
            Periods = new NumberParameterViewModel<int>(MobileStrings.Period, 14, 1, 1000, 1);
            Source = new SourceParameterViewModel(MobileStrings.IndicatorParameter_Source, Sources, Sources[0]);
            Color = new ColorParameterViewModel(MobileStrings.Color, Core.Framework.Extension.System.Color.FromArgb(255, 66, 133, 244));
            var parameters = new List<INotifyPropertyChanged> { Periods, Source };
            if (name.IndexOf("Moving Average", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                MovingAverage = new MovingAverageParameterViewModel(MobileStrings.IndicatorParameter_MovingAverageType, MovingAverageType.Simple);
                parameters.Add(MovingAverage);
            }

            parameters.Add(Color);
            Parameters = parameters;
            foreach (var parameter in parameters)
            {
                parameter.PropertyChanged += (s, e) => Changed?.Invoke(this);
            }
        }

        public event Action<ChartIndicator> Changed;

        public string Name { get; }

        public NumberParameterViewModel<int> Periods { get; }

        public SourceParameterViewModel Source { get; }

        public MovingAverageParameterViewModel MovingAverage { get; }

        public ColorParameterViewModel Color { get; }

        public IReadOnlyList<INotifyPropertyChanged> Parameters { get; }

        /// <summary>The parameters in one line, as the list shows them: "14, Close" or "14, Close, Simple".</summary>
        public string Summary => MovingAverage == null
            ? $"{Periods.Value}, {Source.Value}"
            : $"{Periods.Value}, {Source.Value}, {MovingAverage.Value}";
    }
}
