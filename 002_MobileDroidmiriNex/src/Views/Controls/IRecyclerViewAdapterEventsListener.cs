/*
 * Receives a callback with the position of an item the adapter has bound.
 */
namespace Mobile.Droid.miriNex.Views.Controls;

using Android.Views;
using RecyclerView;

public interface IRecyclerViewAdapterEventsListener
{
    void OnItemBound(int position);
}
