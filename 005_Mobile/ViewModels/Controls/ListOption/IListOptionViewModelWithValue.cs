namespace Mobile.ViewModels.Controls.ListOption
{
    /// <summary>
    /// A drop-down entry that stands for a value.
    /// </summary>
    public interface IListOptionViewModelWithValue<out T> : IListOptionViewModel
    {
        T Value { get; }
    }
}
