// Stand-in for android.content.BroadcastReceiver.
using System;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// Only the constructors and OnReceive exist here. Android's receiver also has result codes,
    /// GoAsync and ordered-broadcast control.
    /// </summary>
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver()
        {
        }

        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void OnReceive(Context context, Intent intent);
    }
}
