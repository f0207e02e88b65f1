// Stand-in for android.os.Message.
using System;

namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
        public Handler Target { get; set; }

        internal Action Callback { get; set; }

        internal long Due { get; set; }

        internal long Sequence { get; set; }
    }
}
