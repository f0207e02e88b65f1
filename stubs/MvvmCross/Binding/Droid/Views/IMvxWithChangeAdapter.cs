namespace MvvmCross.Binding.Droid.Views;

public interface IMvxWithChangeAdapter
{
    /// <summary>
    /// Exposes the adapter so callers can subscribe to its DataSetChanged event.
    /// </summary>
    IMvxAdapterWithChangedEvent Adapter { get; }
}
