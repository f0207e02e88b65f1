using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// One value that tells the views when it changes.
    /// </summary>
    public sealed class ValueViewModel<T> : ViewModelBase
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
