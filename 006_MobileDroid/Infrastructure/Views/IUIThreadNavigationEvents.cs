using System;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Fragment transactions of the screen container, raised on the UI thread.
    /// </summary>
    public interface IUIThreadNavigationEvents
    {
        event Action FragmentTransactionStarted;

        void RaiseFragmentTransactionStarted();
    }
}
