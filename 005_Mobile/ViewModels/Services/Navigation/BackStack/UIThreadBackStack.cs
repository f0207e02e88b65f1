/*
 * Mirrors the main thread's back stack as a list of items, plus a map from each item to the
 * platform view made for it. Without an attached adapter only the list changes. Attach rebuilds
 * the map from the adapter's existing views and creates views only for items that still lack one.
 * Pop removes the item's view and, when needed, asks the adapter to show the new top.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The UI thread's copy of the back stack; it adds, shows and removes the platform views as
    /// items are pushed and popped, and replays the stack when a screen container attaches.
    /// </summary>
    public sealed class UIThreadBackStack : IUIThreadBackStack, IUIThreadBackStackViewsManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIThreadBackStack));

        private readonly List<IBackStackItem> _items = new List<IBackStackItem>();
        /// <summary>
        /// Holds only items whose view exists in the attached adapter; it is emptied on Detach.
        /// </summary>
        private readonly Dictionary<IBackStackItem, IBackStackView> _views = new Dictionary<IBackStackItem, IBackStackView>();
        private IBackStackViewActivator _activator;
        private IBackStackViewsManagerAdapter _adapter;

        public IReadOnlyList<IBackStackItem> BackStack => _items;

        /// <summary>
        /// Null when the stack is empty or its top item has no view yet, e.g. while no adapter is
        /// attached.
        /// </summary>
        public IBackStackView TopView => _items.Count > 0 && _views.TryGetValue(_items[_items.Count - 1], out IBackStackView view) ? view : null;

        public void Attach(IBackStackViewsManagerAdapter adapter, IBackStackViewActivator activator)
        {
            _adapter = adapter;
            _activator = activator;
            _views.Clear();
            foreach (IBackStackView view in adapter.BackStackViews.Where(v => v.BackStackItem != null))
            {
                _views[view.BackStackItem] = view;
            }

            foreach (IBackStackItem item in _items.Where(i => !_views.ContainsKey(i)))
            {
                AddView(item);
            }
        }

        public void Detach(IBackStackViewsManagerAdapter adapter)
        {
            // A different adapter detaching, such as an old container after a new one has
            // attached, leaves the current state untouched.
            if (_adapter != adapter)
            {
                return;
            }

            _adapter = null;
            _activator = null;
            _views.Clear();
        }

        public void Push(IBackStackItem item)
        {
            _items.Add(item);
            if (_adapter != null)
            {
                AddView(item);
            }
        }

        public void Pop(IBackStackItem item)
        {
            _items.Remove(item);
            if (_adapter == null)
            {
                return;
            }

            if (_views.Remove(item, out IBackStackView view))
            {
                _adapter.RemoveAsync(view);
            }

            IBackStackItem top = _items.LastOrDefault();
            // Shows the new top only when the adapter is not already heading to it, so no second
            // show is started.
            if (top != null && _views.TryGetValue(top, out IBackStackView topView) && _adapter.ProspectiveTop != topView)
            {
                _adapter.ShowAsync(topView);
            }
        }

        private void AddView(IBackStackItem item)
        {
            _logger.Info($"Add view for {item}");
            // Only called with an adapter attached, since _activator and _adapter are set and
            // cleared together.
            IBackStackView view = _activator.Create(item);
            _views[item] = view;
            _adapter.AddAsync(view);
        }
    }
}
