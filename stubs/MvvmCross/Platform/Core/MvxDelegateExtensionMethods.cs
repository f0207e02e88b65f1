// Stand-in for MvvmCross: raising events null-safely.
using System;

namespace MvvmCross.Platform.Core
{
    public static class MvxDelegateExtensionMethods
    {
        public static void Raise(this EventHandler eventHandler, object sender)
        {
            eventHandler?.Invoke(sender, EventArgs.Empty);
        }
    }
}
