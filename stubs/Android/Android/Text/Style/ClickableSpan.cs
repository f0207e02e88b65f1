// Stand-in for android.text.style.ClickableSpan.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Text.Style
{
    public abstract class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan()
        {
        }

        protected ClickableSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void OnClick(View widget);
    }
}
