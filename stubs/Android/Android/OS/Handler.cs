// Stand-in for android.os.Handler: posts work to a Looper's queue.
using System;
using Android.Runtime;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public Handler() : this(Looper.MyLooper())
        {
        }

        public Handler(Looper looper)
        {
            // Android throws a Java RuntimeException here; this stub throws
            // InvalidOperationException.
            Looper = looper ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.Prepare()");
        }

        public Handler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            // The handle is not looked up, so the looper is always the main one here.
            Looper = Looper.MainLooper;
        }

        public Looper Looper { get; }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool Post(Java.Lang.IRunnable r) => PostDelayed(r.Run, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.Enqueue(new Message { Target = this, Callback = action }, delayMillis);
            return true;
        }

        public void RemoveCallbacks(Action action) => Looper.Remove(m => m.Target == this && m.Callback == action);

        public bool SendMessage(Message message)
        {
            message.Target = this;
            Looper.Enqueue(message, 0);
            return true;
        }

        public virtual void HandleMessage(Message msg)
        {
        }

        public virtual void DispatchMessage(Message msg)
        {
            if (msg.Callback != null)
            {
                msg.Callback();
            }
            else
            {
                HandleMessage(msg);
            }
        }
    }
}
