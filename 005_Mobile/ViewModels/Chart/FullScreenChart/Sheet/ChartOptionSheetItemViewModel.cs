/*
 * Wraps one boolean setting behind a getter and a setter delegate so a sheet can show it as a
 * switch. IsSelected always reads through the getter, and a write reaches the setter only when it
 * changes the value, followed by change notification.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// One switch of the chart's options sheet over a setting kept elsewhere.
    /// </summary>
    public sealed class ChartOptionSheetItemViewModel : ViewModelBase, IChartOptionSheetItemViewModel
    {
        /// <summary>
        /// Called on every read of IsSelected; this class caches nothing.
        /// </summary>
        private readonly Func<bool> _get;
        private readonly Action<bool> _set;

        public ChartOptionSheetItemViewModel(IChartColorsViewModel colorsViewModel, string name, Func<bool> get, Action<bool> set)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            Name = name;
            _get = get;
            _set = set;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get => _get();
            set
            {
                // Writing the value already held does nothing, so the setter is not called and no
                // notification is raised.
                if (_get() == value)
                {
                    return;
                }

                _set(value);
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The setting changed from elsewhere.
        /// </summary>
        public void Refresh()
        {
            RaisePropertyChanged(nameof(IsSelected));
        }
    }
}
