/*
 * Read-only event data naming the list position, the item and the holder that a row was bound to.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using AndroidX.RecyclerView.Widget;

public class MvxViewHolderBoundEventArgs
{
    public MvxViewHolderBoundEventArgs(int position, object dataContext, RecyclerView.ViewHolder holder)
    {
        Position = position;
        DataContext = dataContext;
        Holder = holder;
    }

    public int Position { get; }
    public object DataContext { get; }
    public RecyclerView.ViewHolder Holder { get; }
}
