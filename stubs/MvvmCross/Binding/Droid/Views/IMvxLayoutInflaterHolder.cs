// Stand-in for MvvmCross (same contract as the copy in 002's src/MvvmCross, which stays out of the build).
namespace MvvmCross.Binding.Droid.Views;

using Android.Views;

public interface IMvxLayoutInflaterHolder
{
    /// <summary>
    /// Source of the LayoutInflater used by view creators and binding inflation.
    /// </summary>
    LayoutInflater LayoutInflater { get; }
}
