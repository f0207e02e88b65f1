/*
 * An axis's range of type T, whose changes are raised through SetProperty, and a label format
 * fixed at construction, which may be null.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public sealed class RoiChartAxisViewModel<T> : ViewModelBase, IRoiChartAxisViewModel<T>
    {
        private T _minMax;

        public RoiChartAxisViewModel(string formatText)
        {
            FormatText = formatText;
        }

        public T MinMax
        {
            get => _minMax;
            set => SetProperty(ref _minMax, value);
        }

        public string FormatText { get; }
    }
}
