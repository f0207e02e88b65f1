using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// An observable list of view models that is changed on the main thread only (asserted).
    /// </summary>
    public class ObservableCollectionWithAsserts<T> : ObservableCollection<T>
    {
        public ObservableCollectionWithAsserts()
        {
        }

        public ObservableCollectionWithAsserts(IEnumerable<T> items)
            : base(items)
        {
        }

        protected override void InsertItem(int index, T item)
        {
            ThreadAssert.IsMain();
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            ThreadAssert.IsMain();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            ThreadAssert.IsMain();
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            ThreadAssert.IsMain();
            base.ClearItems();
        }
    }
}
