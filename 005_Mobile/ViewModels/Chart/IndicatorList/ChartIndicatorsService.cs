/*
 * Keeps the chart's indicators as one ordered list, shared as a singleton, and raises Changed
 * after each addition or removal.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    [Export(InstanceKind.Singleton, typeof(IChartIndicatorsService))]
    public sealed class ChartIndicatorsService : IChartIndicatorsService
    {
        private readonly List<ChartIndicator> _items = new List<ChartIndicator>();

        public IReadOnlyList<ChartIndicator> Items => _items;

        public event Action Changed;

        public ChartIndicator Add(string name)
        {
            // Every call adds a new indicator, even when the name is already in the list.
            var indicator = new ChartIndicator(name);
            _items.Add(indicator);
            Changed?.Invoke();
            return indicator;
        }

        public void Remove(ChartIndicator indicator)
        {
            // Changed is raised only when the list actually held the indicator.
            if (_items.Remove(indicator))
            {
                Changed?.Invoke();
            }
        }
    }
}
