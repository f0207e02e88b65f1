/*
 * An IRecyclerViewAdapterEventsListener whose OnItemBound does nothing.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    public class EmptyRecyclerViewAdapterEventsListener : IRecyclerViewAdapterEventsListener
    {
        public void OnItemBound(int position)
        {
        }
    }
}
