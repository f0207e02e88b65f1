// Stand-in for MvvmCross: keeps a view group's children in step with its adapter's changes.
using System.Collections.Specialized;
using Android.Views;

namespace MvvmCross.Binding.Droid.Views
{
    public static class MvxViewGroupExtensions
    {
        public static void UpdateDataSetFromChange<TViewGroup>(this TViewGroup viewGroup, object sender, NotifyCollectionChangedEventArgs eventArgs)
            where TViewGroup : ViewGroup, IMvxWithChangeAdapter
        {
            IMvxAdapterWithChangedEvent adapter = viewGroup.Adapter;
            if (adapter == null)
            {
                viewGroup.RemoveAllViews();
                return;
            }

            switch (eventArgs?.Action)
            {
                case NotifyCollectionChangedAction.Add when eventArgs.NewStartingIndex >= 0 && eventArgs.NewStartingIndex <= viewGroup.ChildCount:
                    for (int i = 0; i < eventArgs.NewItems.Count; i++)
                    {
                        int position = eventArgs.NewStartingIndex + i;
                        viewGroup.AddView(adapter.GetView(position, null, viewGroup), position);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove when eventArgs.OldStartingIndex >= 0 && eventArgs.OldStartingIndex + eventArgs.OldItems.Count <= viewGroup.ChildCount:
                    viewGroup.RemoveViews(eventArgs.OldStartingIndex, eventArgs.OldItems.Count);
                    break;
                // Replace, Move, Reset, a null change and an Add or Remove whose indices fall
                // outside the current children all take this branch, which rebuilds every child
                // view. MvvmCross instead updates the affected child views in place for Replace
                // and Move.
                default:
                    viewGroup.RemoveAllViews();
                    for (int position = 0; position < adapter.Count; position++)
                    {
                        viewGroup.AddView(adapter.GetView(position, null, viewGroup));
                    }

                    break;
            }
        }
    }
}
