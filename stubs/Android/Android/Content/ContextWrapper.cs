// Stand-in for android.content.ContextWrapper.
using System;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public class ContextWrapper : Context
    {
        public ContextWrapper(Context baseContext)
        {
            BaseContext = baseContext;
        }

        protected ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Context BaseContext { get; private set; }

        public override Resources Resources => BaseContext?.Resources ?? base.Resources;

        public override Java.Lang.Object GetSystemService(string name) => BaseContext != null ? BaseContext.GetSystemService(name) : base.GetSystemService(name);

        /// <summary>
        /// Overwrites an earlier base here; Android throws IllegalStateException when a base
        /// context is already set.
        /// </summary>
        protected virtual void AttachBaseContext(Context baseContext)
        {
            BaseContext = baseContext;
        }

        internal void Attach(Context baseContext) => AttachBaseContext(baseContext);
    }
}
