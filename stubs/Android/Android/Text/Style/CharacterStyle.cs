// Stand-in for android.text.style.CharacterStyle.
using System;
using Android.Runtime;

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle()
        {
        }

        protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
