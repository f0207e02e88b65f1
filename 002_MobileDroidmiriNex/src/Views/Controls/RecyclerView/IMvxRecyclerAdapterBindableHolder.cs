/*
 * Raises MvxViewHolderBound, passing event args, when a view holder is bound.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;

public interface IMvxRecyclerAdapterBindableHolder
{
    event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;
}
