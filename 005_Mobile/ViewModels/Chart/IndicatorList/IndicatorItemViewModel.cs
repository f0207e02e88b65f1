/*
 * Wraps one ChartIndicator for the list: Name and Parameters read through to it, and its Changed
 * event re-raises Parameters. The expanded flag lives here and is announced through
 * IsExpandedChanged, so the owning list can rebuild its rows.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// An indicator in the chart's indicator list: its name and parameters in one line; expands to its parameter rows.
    /// </summary>
    public sealed class IndicatorItemViewModel : ViewModelBase, IIndicatorItemViewModel, IExpandableGroup, IDisposable
    {
        private bool _isExpanded;

        public IndicatorItemViewModel(ChartIndicator indicator, Action<ChartIndicator> remove)
        {
            Indicator = indicator;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
            // Removal is left to the callback; the row never changes the list itself.
            RemoveCommand = new MobileCommand(() => remove(indicator));
            Indicator.Changed += OnIndicatorChanged;
        }

        public event Action IsExpandedChanged;

        public ChartIndicator Indicator { get; }

        public string Name => Indicator.Name;

        public string Parameters => Indicator.Summary;

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // IsExpandedChanged fires only on a real change, so setting the same value twice
                // does nothing.
                if (SetProperty(ref _isExpanded, value))
                {
                    IsExpandedChanged?.Invoke();
                }
            }
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        public IMobileCommand RemoveCommand { get; }

        public void Dispose()
        {
            // The indicator outlives the row, so without this detach it would keep the row alive
            // and keep notifying it.
            Indicator.Changed -= OnIndicatorChanged;
        }

        private void OnIndicatorChanged(ChartIndicator indicator)
        {
            RaisePropertyChanged(nameof(Parameters));
        }
    }
}
