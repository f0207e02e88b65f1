// Stand-in for android.view.ContextThemeWrapper: a context with its own theme and layout inflater.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
        private LayoutInflater _inflater;

        public ContextThemeWrapper()
        {
        }

        /// <summary>
        /// The theme id is ignored here, whereas Android applies it as this context's theme.
        /// </summary>
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext)
        {
        }

        protected ContextThemeWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
            {
                return _inflater ??= LayoutInflater.From(BaseContext ?? Android.App.Device.Application).CloneInContext(this);
            }

            return base.GetSystemService(name);
        }
    }
}
