/*
 * Walks Android view hierarchies in three ways. One method lazily searches all descendants
 * depth-first for a given type, and another lazily enumerates the non-null direct children. The
 * third is a breadth-first hit test that collects visible leaf views whose on-screen rectangle
 * contains a point. The hit test uses the direct-child enumeration both to seed its queue and to
 * expand it.
 */
using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewGroupExtensions
    {
        /// <summary>
        /// Lazy: the tree is read as the caller iterates, and ChildCount is re-read on each step,
        /// so child changes during iteration affect the results.
        /// </summary>
        public static IEnumerable<TSubview> FindDepthRecursiveAllSubviewsOfType<TSubview>(this ViewGroup viewGroup) where TSubview : class
        {
            for (var index = 0; index < viewGroup.ChildCount; index++)
            {
                var child = viewGroup.GetChildAt(index);

                // A matching ViewGroup is yielded and then searched too, so results come in
                // pre-order, each parent before its own descendants.
                if (child is TSubview subview)
                {
                    yield return subview;
                }

                if (child is ViewGroup childViewGroup)
                {
                    foreach (var subviewOfType in childViewGroup.FindDepthRecursiveAllSubviewsOfType<TSubview>())
                    {
                        yield return subviewOfType;
                    }
                }
            }
        }

        public static IEnumerable<View> EnumerateDirectChildren(this ViewGroup viewGroup)
        {
            for (var i = 0; i < viewGroup.ChildCount; i++)
            {
                var childView = viewGroup.GetChildAt(i);
                // Null children are skipped.
                if (childView != null)
                {
                    yield return childView;
                }
            }
        }

        public static IReadOnlyCollection<View> FindChildViewsAtPosition(this ViewGroup viewGroup, int x, int y)
        {
            // One location buffer is reused for every view's screen-position lookup.
            var location = new int[2];
            var visibleChildren = new List<View>();
            var queue = new Queue<View>(EnumerateDirectChildren(viewGroup));
            
            while (queue.TryDequeue(out var currentChild))
            {
                // A skipped view's children are never enqueued, so its whole subtree drops out of
                // the hit test.
                if (currentChild.Visibility != ViewStates.Visible
                    || !currentChild.IsShown)
                {
                    continue;
                }
                
                var rectangle = currentChild.GetViewRectangleOnScreen(location);
                if (!rectangle.Contains(x, y))
                {
                    continue;
                }
                
                // A containing ViewGroup is not returned itself; only its children are examined.
                // The result therefore holds leaf views in breadth-first order, and a childless
                // group that contains the point adds nothing.
                if (currentChild is ViewGroup childViewGroup)
                {
                    EnqueueDirectChildren(queue, childViewGroup);
                }
                else
                {
                    visibleChildren.Add(currentChild);
                }
            }

            return visibleChildren;
        }

        private static void EnqueueDirectChildren(Queue<View> queue, ViewGroup viewGroup)
        {
            foreach (var child in EnumerateDirectChildren(viewGroup))
            {
                queue.Enqueue(child);
            }
        }
    }
}
