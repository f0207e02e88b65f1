// Stand-in for com.google.android.material.textfield.TextInputLayout: holds its EditText, hint and error text
// (the error shows in a text view with the material library's textinput_error id).
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        private AppCompatTextView _errorView;
        private bool _errorEnabled;
        private string _error;
        private int _errorTextAppearance;
        private Java.Lang.ICharSequence _hint;

        public TextInputLayout(Context context) : this(context, null)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Orientation = Orientation.Vertical;
            var hint = (attrs as XmlAttributeSet)?.Find("hint");
            _hint = hint == null ? null : new Java.Lang.String(Device.Table?.Resolve(hint, out _) ?? hint);
        }

        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Orientation = Orientation.Vertical;
        }

        public EditText EditText { get; private set; }

        public virtual Java.Lang.ICharSequence HintFormatted
        {
            get => _hint;
            set => _hint = value;
        }

        public string Hint
        {
            get => HintFormatted?.ToString();
            set => HintFormatted = value == null ? null : new Java.Lang.String(value);
        }

        /// <summary>
        /// Stored only and never shown, whereas the Material layout displays helper text below the
        /// field.
        /// </summary>
        public string HelperText { get; set; }

        public bool HintEnabled { get; set; } = true;

        public global::Android.Content.Res.ColorStateList HintTextColor { get; set; }

        public global::Android.Content.Res.ColorStateList DefaultHintTextColor { get; set; }

        public virtual bool ErrorEnabled
        {
            get => _errorEnabled;
            set
            {
                _errorEnabled = value;
                UpdateErrorView();
            }
        }

        public string Error
        {
            get => _errorEnabled ? _error : null;
            set
            {
                _error = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _errorEnabled = true;
                }

                UpdateErrorView();
            }
        }

        /// <summary>
        /// Only stored: the error view never receives it, unlike the Material layout, which styles
        /// its error text with it.
        /// </summary>
        public void SetErrorTextAppearance(int errorTextAppearance) => _errorTextAppearance = errorTextAppearance;

        /// <summary>The style of the hint; kept, as nothing is drawn.</summary>
        public int HintTextAppearance { get; private set; }

        public void SetHintTextAppearance(int hintTextAppearance) => HintTextAppearance = hintTextAppearance;

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            // A second EditText becomes an ordinary child, and the hint moves even when
            // HintEnabled is false; the Material layout throws on a second EditText and moves the
            // hint only while hints are enabled.
            if (child is EditText editText && EditText == null)
            {
                EditText = editText;
                if (editText.Hint != null && Hint == null)
                {
                    Hint = editText.Hint;
                    editText.Hint = null;
                }
            }

            base.AddView(child, index, @params);
        }

        internal override string DumpText => string.Join("; ", new[] { Hint != null ? "hint: " + Hint : null, HelperText != null ? "helper: " + HelperText : null }
            .Where(part => part != null)) is { Length: > 0 } text ? text : null;

        private void UpdateErrorView()
        {
            if (_errorView == null && _errorEnabled)
            {
                _errorView = new AppCompatTextView(Context) { Id = Device.Table?.IdOf("id", "textinput_error") ?? NoId };
                AddView(_errorView, new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
            }

            if (_errorView != null)
            {
                _errorView.Text = _error ?? string.Empty;
                _errorView.Visibility = _errorEnabled && !string.IsNullOrEmpty(_error) ? ViewStates.Visible : ViewStates.Gone;
            }
        }
    }
}
