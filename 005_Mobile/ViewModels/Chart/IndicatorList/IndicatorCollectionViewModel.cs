/*
 * Mirrors the shared indicator list into row view models and flattens them into one adapter, each
 * indicator row followed, when expanded, by its parameter rows. Fill runs on construction and on
 * every service change, rebuilding all rows. Rebuild reruns on any expand toggle. Dispose detaches
 * from the service and disposes the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// The chart's indicators, each expanding to its parameter rows; removing one takes it off the chart. The list
    /// follows the chart's indicators while the screen is open.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IndicatorCollectionViewModel))]
    public sealed class IndicatorCollectionViewModel : ViewModelBase, IIndicatorCollectionViewModel, IDisposable
    {
        private readonly IChartIndicatorsService _indicators;
        private readonly Adapter _adapter = new Adapter();
        private readonly List<IndicatorItemViewModel> _items = new List<IndicatorItemViewModel>();

        public IndicatorCollectionViewModel(IChartIndicatorsService indicators)
        {
            _indicators = indicators;
            _indicators.Changed += Fill;
            Fill();
        }

        public string AnalyticScreenId => "Chart indicators";

        public IExpandableCollectionAdapter Indicators => _adapter;

        public bool IsEmpty => _items.Count == 0;

        public void Dispose()
        {
            _indicators.Changed -= Fill;
            Clear();
        }

        private void Fill()
        {
            // Expanded state is carried over by indicator, so rows recreated after an add or
            // remove keep their open or closed state.
            var expanded = _items.Where(i => i.IsExpanded).Select(i => i.Indicator).ToHashSet();
            Clear();
            foreach (var indicator in _indicators.Items)
            {
                // IsExpanded is set before Rebuild is subscribed, so restoring it does not rebuild
                // the adapter once per row.
                var item = new IndicatorItemViewModel(indicator, _indicators.Remove) { IsExpanded = expanded.Contains(indicator) };
                item.IsExpandedChanged += Rebuild;
                _items.Add(item);
            }

            Rebuild();
            RaisePropertyChanged(nameof(IsEmpty));
        }

        private void Clear()
        {
            foreach (var item in _items)
            {
                // Each old row is unsubscribed and disposed, which also detaches it from its
                // indicator.
                item.IsExpandedChanged -= Rebuild;
                item.Dispose();
            }

            _items.Clear();
        }

        private void Rebuild()
        {
            // Example: A expanded with two parameters and B collapsed give A, A's first parameter,
            // A's second parameter, then B.
            _adapter.Clear();
            foreach (var item in _items)
            {
                _adapter.Add(item);
                if (item.IsExpanded)
                {
                    foreach (var parameter in item.Indicator.Parameters)
                    {
                        _adapter.Add(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// An empty subclass: ObservableCollection raises the change events, and the interface lets
        /// the list expose it as IExpandableCollectionAdapter.
        /// </summary>
        private sealed class Adapter : ObservableCollection<object>, IExpandableCollectionAdapter
        {
        }
    }
}
