// Stand-in for MvvmCross: WeakSubscribe helpers.
using System;
using System.Collections.Specialized;

namespace MvvmCross.Platform.WeakSubscription
{
    public static class MvxWeakSubscriptionExtensionMethods
    {
        public static MvxNotifyCollectionChangedEventSubscription WeakSubscribe(
            this INotifyCollectionChanged source,
            EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            return new MvxNotifyCollectionChangedEventSubscription(source, eventHandler);
        }
    }
}
