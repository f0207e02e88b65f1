using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart
{
    /// <summary>A value of the chart the views bind to, notifying when it changes.</summary>
    public sealed class ChartValueViewModel<T> : ViewModelBase, IValueViewModel<T>
    {
        private T _value;

        public ChartValueViewModel(T value)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
