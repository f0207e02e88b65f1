using Android.Text;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// A text view's text; an edit text also writes what the user types back to the source.
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding<TextView, string>
    {
        private readonly TextView _textView;
        private bool _isSubscribed;

        public MvxTextViewTextTargetBinding(TextView textView) : base(textView)
        {
            _textView = textView;
        }

        public override MvxBindingMode DefaultMode => _textView is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            _textView.AfterTextChanged += OnAfterTextChanged;
            _isSubscribed = true;
        }

        protected override void SetValueImpl(TextView target, string value)
        {
            // Setting the same text again would move an edit text's cursor back to the start.
            if ((target.Text ?? string.Empty) != (value ?? string.Empty))
            {
                target.Text = value;
            }
        }

        private void OnAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            FireValueChanged(_textView.Text);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _isSubscribed)
            {
                _textView.AfterTextChanged -= OnAfterTextChanged;
                _isSubscribed = false;
            }

            base.Dispose(isDisposing);
        }
    }
}
