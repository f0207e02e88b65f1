// Stand-in for com.google.android.material.button.MaterialButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.Button
{
    public class MaterialButton : AndroidX.AppCompat.Widget.AppCompatButton
    {
        public MaterialButton(Context context) : base(context)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected MaterialButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int IconResource { get; private set; }

        /// <summary>
        /// Only records the id; the Material button also loads and draws the icon.
        /// </summary>
        public void SetIconResource(int iconResourceId) => IconResource = iconResourceId;
    }
}
