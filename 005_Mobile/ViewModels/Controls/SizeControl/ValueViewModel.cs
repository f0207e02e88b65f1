/*
 * Wraps one value of any type so views can bind it and hear of changes; the constructor stores the
 * first value without a notice, and later assignments go through SetProperty.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// A value a view reads and watches.
    /// </summary>
    public sealed class ValueViewModel<T> : ViewModelBase, IValueViewModel<T>
    {
        private T _value;

        public ValueViewModel(T value)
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
