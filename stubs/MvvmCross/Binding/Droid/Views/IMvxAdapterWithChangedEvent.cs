namespace MvvmCross.Binding.Droid.Views;

using System;
using System.Collections.Specialized;

/// <summary>
/// Interface to extend event source for those adapters with an additional <see cref="DataSetChanged"/> event.
/// </summary>
public interface IMvxAdapterWithChangedEvent : IMvxAdapter
{
    /// <summary>
    /// Handlers receive the collection-change details, not just a notice that data changed.
    /// </summary>
    event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
}
