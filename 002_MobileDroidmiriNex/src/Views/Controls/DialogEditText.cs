/*
 * Serves as the base for fields that open a dialog when tapped. The editor gets no cursor and
 * cannot take focus, so a tap shows no keyboard. While the view is attached, editor clicks are
 * routed to the abstract OnClick.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class DialogEditText
        : DecoratedEditText
    {
        //Needed for creating view from XML

        protected DialogEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // These settings are applied only in this constructor, not in the Java-handle one.
            EditText.SetCursorVisible(false);
            EditText.Focusable = false;
            EditText.FocusableInTouchMode = false;
        }

        protected DialogEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string DialogTitle { get; set; }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Subscribed after the base attach and removed before the base detach, mirroring the
            // base handler order.
            EditText.Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            EditText.Click -= OnClick;
            base.OnDetachedFromWindow();
        }

        protected abstract void OnClick(object sender, EventArgs e);
    }
}
