using System.Collections.Generic;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A list the views read and watch on the UI thread.
    /// </summary>
    public interface IUIThreadCollection<T> : IReadOnlyList<T>, ICollection<T>, INotifyCollectionChanged
    {
        new int Count { get; }
    }
}
