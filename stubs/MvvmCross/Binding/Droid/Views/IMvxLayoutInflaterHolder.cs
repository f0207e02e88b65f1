namespace MvvmCross.Binding.Droid.Views;

using Android.Views;

public interface IMvxLayoutInflaterHolder
{
    /// <summary>
    /// Source of the LayoutInflater used by view creators and binding inflation.
    /// </summary>
    LayoutInflater LayoutInflater { get; }
}
