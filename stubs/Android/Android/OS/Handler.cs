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
            Looper = looper ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.Prepare()");
        }

        public Handler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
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

        public bool PostAtFrontOfQueue(Action action) => Post(action);

        public void RemoveCallbacks(Action action) => Looper.Remove(m => m.Target == this && m.Callback == action);

        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => Looper.Remove(m => m.Target == this && (token == null || m.Token == token));

        public bool SendMessage(Message message) => SendMessageDelayed(message, 0);

        public bool SendMessageDelayed(Message message, long delayMillis)
        {
            message.Target = this;
            Looper.Enqueue(message, delayMillis);
            return true;
        }

        public void RemoveMessages(int what) => Looper.Remove(m => m.Target == this && m.Callback == null && m.What == what);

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
