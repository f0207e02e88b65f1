/*
 * Decimal input box that parses its text into Value as the user types. It raises ValueChanged only
 * when the field loses focus or the user presses Done. Value is shown with two decimals, and the
 * length and decimal input filters are rebuilt each time the control is attached to a window.
 * Event handlers are subscribed on attach and removed on detach.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.LazyNumericControl")]
    public sealed class LazyNumericControl : FrameLayout
    {
        /// <summary>
        /// Upper bound on the total length of the entered text, applied through the length filter.
        /// </summary>
        private const int MaxTotalDigitsConstraint = 27;

        private readonly DecoratedEditText _decoratedEditText;

        private decimal? _decimalValue;
        private InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(MaxTotalDigitsConstraint);
        private IInputFilter _valueInputFilter = new DecimalInputFilter(2);

        public LazyNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.view_lazy_numeric_control, this, true);

            _decoratedEditText = FindViewById<DecoratedEditText>(Resource.Id.decoratedEditText);

            _decoratedEditText.EditText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
            // Forced to left-to-right so numbers keep their order in right-to-left locales.
            _decoratedEditText.LayoutDirection = LayoutDirection.Ltr;

            UpdateFilters();
        }

        [CanBeNull, UsedImplicitly] public event EventHandler ValueChanged;

        public decimal? Value
        {
            get => _decimalValue;
            [UsedImplicitly]
            set
            {
                // A programmatic change updates the text but does not raise ValueChanged.
                if (_decimalValue == value)
                    return;

                _decimalValue = value;
                UpdateVisibleText();
            }
        }

        public void SetTextHorizontalGravity(GravityFlags value)
        {
            _decoratedEditText.TextHorizontalGravity = value;
        }

        private void OnDecoratedEditTextFocusChanged(bool focused)
        {
            if (focused)
            {
                // When the field gains focus with a zero value, its text is cleared so the user
                // types a fresh number instead of editing "0.00".
                if (Value == 0 && _decoratedEditText.Text != string.Empty)
                {
                    _decoratedEditText.Text = string.Empty;
                }
            }
            else
            {
                // The event is raised before the text is reformatted, so listeners see the value
                // as parsed.
                ValueChanged.Raise(this);
                UpdateVisibleText();
            }
        }

        private void OnDone()
        {
            ValueChanged.Raise(this);
        }

        private void UpdateVisibleText()
        {
            // A null value is shown as "0.00", and 3.5 as "3.50".
            _decoratedEditText.Text = Value.GetValueOrDefault().ToString("F2");
        }

        /// <summary>
        /// The old filters are disposed before new ones are created, so calling this again does not
        /// leave the previous instances undisposed.
        /// </summary>
        private void UpdateFilters()
        {
            _lengthInputFilter.Dispose();
            _lengthInputFilter = new InputFilterLengthFilter(MaxTotalDigitsConstraint);

            _valueInputFilter.Dispose();
            _valueInputFilter = new DecimalInputFilter(2);

            _decoratedEditText.SetFilters(new IInputFilter[] { _lengthInputFilter, _valueInputFilter });
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _decoratedEditText.TextChanged += OnTextChanged;
            _decoratedEditText.FocusChanged += OnDecoratedEditTextFocusChanged;
            _decoratedEditText.Done += OnDone;

            UpdateFilters();
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // Text that does not parse, including an empty field, sets the value to 0, not null;
            // no event is raised here.
            _decimalValue = decimal.TryParse(_decoratedEditText.Text, out var value) ? value : 0m;
        }

        protected override void OnDetachedFromWindow()
        {
            _decoratedEditText.TextChanged -= OnTextChanged;
            _decoratedEditText.FocusChanged -= OnDecoratedEditTextFocusChanged;
            _decoratedEditText.Done -= OnDone;
            // Filters are removed before disposing them so the edit text holds no disposed filter;
            // they are recreated on reattach.
            _decoratedEditText.SetFilters(Array.Empty<IInputFilter>());

            _lengthInputFilter.Dispose();
            _valueInputFilter.Dispose();

            base.OnDetachedFromWindow();
        }
    }
}
