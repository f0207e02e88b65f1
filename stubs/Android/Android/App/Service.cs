// Stand-in for android.app.Service: started and stopped by the stand-in device on the main thread.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Service : ContextWrapper
    {
        public Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Application Application => Device.Application;

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        /// <summary>
        /// Not abstract here, unlike Android, where every service must override OnBind.
        /// </summary>
        public virtual IBinder OnBind(Intent intent) => null;

        public virtual void OnDestroy()
        {
        }
    }
}
