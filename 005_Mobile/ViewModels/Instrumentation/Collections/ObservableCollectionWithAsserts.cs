using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// An observable list of view models that is changed on the UI thread only (asserted): the chart's views follow its changes there.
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
