/*
 * Routes each insert, remove, replace and clear through a UI-thread assertion before the base
 * collection makes the change and raises its change notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// An observable list that is changed on the UI thread only (asserted).
    /// </summary>
    public class UIThreadCollection<T> : ObservableCollection<T>, IUIThreadCollection<T>
    {
        public UIThreadCollection()
        {
        }

        /// <summary>
        /// Items copied in by this constructor do not pass through InsertItem, so they are not
        /// asserted.
        /// </summary>
        public UIThreadCollection(IEnumerable<T> items)
            : base(items)
        {
        }

        /// <summary>
        /// The assertion runs before the change, so a call from another thread is caught before any
        /// CollectionChanged event is raised.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            ThreadAssert.IsUI();
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            ThreadAssert.IsUI();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            ThreadAssert.IsUI();
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            ThreadAssert.IsUI();
            base.ClearItems();
        }
    }
}
