/*
 * Raises FragmentTransactionStarted for its subscribers; with none attached, raising it does
 * nothing.
 */
using System;

namespace Mobile.Droid.Infrastructure.Views
{
    public class UIThreadNavigationEvents : IUIThreadNavigationEvents
    {
        public event Action FragmentTransactionStarted;

        public void RaiseFragmentTransactionStarted()
        {
            FragmentTransactionStarted?.Invoke();
        }
    }
}
