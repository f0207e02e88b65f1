// Stand-in for MvvmCross (same contract as the copy in 002's src/MvvmCross, which stays out of the build).
namespace MvvmCross.Binding.Droid.Views;

public interface IMvxWithChangeAdapter
{
    /// <summary>
    /// Exposes the adapter so callers can subscribe to its DataSetChanged event.
    /// </summary>
    IMvxAdapterWithChangedEvent Adapter { get; }
}
