// Stand-in for android.widget.CompoundButton.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class CompoundButton : Button
    {
        public CompoundButton(Context context) : this(context, null)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private bool _checked;
        private bool _broadcasting;
        private IOnCheckedChangeListener _listener;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public virtual bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }

                _checked = value;
                if (_broadcasting)
                {
                    return;
                }

                _broadcasting = true;
                try
                {
                    // Here the listener and the CheckedChange event are kept apart and both fire,
                    // while in Xamarin.Android subscribing to the event installs its own listener
                    // and replaces one set by SetOnCheckedChangeListener.
                    _listener?.OnCheckedChanged(this, value);
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
                finally
                {
                    _broadcasting = false;
                }
            }
        }

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => _listener = listener;

        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }

        public Android.Graphics.Drawables.Drawable ButtonDrawable { get; private set; }

        public void SetButtonDrawable(int resId) => ButtonDrawable = resId == 0 ? null : Resources.GetDrawable(resId, null);

        public void SetButtonDrawable(Android.Graphics.Drawables.Drawable drawable) => ButtonDrawable = drawable;

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // This always reports true, while Android returns what the base click returned.
            return true;
        }

        internal override string DumpText => $"[{(Checked ? "x" : " ")}] {base.DumpText}";

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }
}
