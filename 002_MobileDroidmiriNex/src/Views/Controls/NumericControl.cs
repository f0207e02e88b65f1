/*
 * A decimal number entry built on a DecoratedEditText that keeps a nullable decimal Value and its
 * text in step. Setting Value formats it with a fixed number of fraction digits, and typing parses
 * the text back into Value; both paths raise ValueChanged. Input filters limit the text length
 * and, through DecimalInputFilter, the fraction digits. The filters are rebuilt whenever
 * MaxDigitsAfterDot changes and on attach, then removed and disposed on detach, so the control
 * depends on attach and detach coming in pairs. Gaining focus clears the text of a zero value, and
 * losing focus reformats it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(NumericControl))]
    public sealed class NumericControl : FrameLayout
    {
        /// <summary>
        /// This is the text length limit and also the upper bound for MaxDigitsAfterDot.
        /// </summary>
        private const int MaxLength = 27;
        private const int DefaultDigitsAfterDot = 2;

        private readonly DecoratedEditText _decoratedEditText;

        private InputFilterLengthFilter _lengthInputFilter = new InputFilterLengthFilter(MaxLength);
        private int _maxDigitsAfterDot = DefaultDigitsAfterDot;

        private decimal? _decimalValue;
        private IInputFilter _valueInputFilter = new DecimalInputFilter(DefaultDigitsAfterDot);

        private bool _isInaccurateDigits;

        private ILtrControlsGravityService _ltrControlsGravityService;

        public NumericControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.NumericControl, this, true);

            _decoratedEditText = FindViewById<DecoratedEditText>(Resource.Id.DecoratedEditTextNumericControl);
            // Forces a numeric keyboard with a decimal point and a left-to-right layout, whatever
            // the UI direction.
            _decoratedEditText.EditText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
            _decoratedEditText.TextDirection = TextDirection.Ltr;

            HorizontalTextGravity = HorizontalTextAlignment.End;
            UpdateFiltersAndFormatting();
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        [UsedImplicitly]
        public HorizontalTextAlignment HorizontalTextGravity
        {
            set => _decoratedEditText.TextHorizontalGravity = value == HorizontalTextAlignment.Start
                ? GravityService.GravityStart
                : GravityService.GravityEnd;
        }

        [UsedImplicitly]
        public decimal? Value
        {
            get => _decimalValue;

            set
            {
                // Equal values are skipped so formatting and ValueChanged do not repeat.
                if (_decimalValue == value)
                {
                    return;
                }

                _decimalValue = value;
                UpdateVisibleText();

                ValueChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public string Error
        {
            get => _decoratedEditText.Error;
            set => _decoratedEditText.Error = value;
        }

        [UsedImplicitly]
        public int MaxDigitsAfterDot
        {
            get => _maxDigitsAfterDot;

            set
            {
                // Accepts values from 0 to 27 inclusive.
                if (value < 0 || value > MaxLength)
                {
                    throw new ArgumentException("Value of Max digits after dot property must be greater or equal to zero and less then 27");
                }

                _maxDigitsAfterDot = value;
                UpdateFiltersAndFormatting();
                // A null Value keeps its current text instead of being reformatted to zero.
                if (Value != null)
                {
                    UpdateVisibleText();
                }
            }
        }
        
        public override bool Enabled
        {
            get => base.Enabled;
            set { 
                base.Enabled = value;
                _decoratedEditText.Enabled = value;
            }
        }
                
        public string Hint
        {
            get => _decoratedEditText.Hint;

            [UsedImplicitly]
            set
            {
                _decoratedEditText.HintEnabled = true;
                _decoratedEditText.Hint = value;
            }
        }

        private ILtrControlsGravityService GravityService
        {
            get
            {
                if (_ltrControlsGravityService == null)
                {
                    _ltrControlsGravityService = Common.Domain.Application.RootResolver.Instance
                        .Resolve<ILtrControlsGravityService>();
                }

                return _ltrControlsGravityService;
            }
        }

        private void OnDecoratedEditTextFocusChanged(bool focused)
        {
            if (focused)
            {
                // Clears the text of a zero or null value on focus, so the user can type without
                // first deleting "0.00".
                if (Value.GetValueOrDefault() == 0 && _decoratedEditText.Text != string.Empty)
                {
                    _decoratedEditText.Text = string.Empty;
                }
            }
            else
            {
                // Leaving the field rewrites the text from Value, so partial input such as "1." is
                // shown in fixed format.
                UpdateVisibleText();
            }
        }

        private void UpdateVisibleText()
        {
            // Nothing here clears this flag once set. While it is set, the value is shown with
            // decimal's default formatting (for example 1.5m as "1.5") instead of a fixed number
            // of digits.
            if (_isInaccurateDigits)
            {
                _decoratedEditText.Text = Value.GetValueOrDefault().ToString();
                return;
            }

            // Null is shown as zero. With 2 digits, 1.5 becomes "1.50" and 3 becomes "3.00", using
            // the current culture.
            _decoratedEditText.Text = Value.GetValueOrDefault().ToString($"F{_maxDigitsAfterDot}");
        }

        private void UpdateFiltersAndFormatting()
        {
            // Disposes the old filters before creating new ones; SetFilters then replaces both at
            // once.
            _lengthInputFilter.Dispose();
            _lengthInputFilter = new InputFilterLengthFilter(MaxLength);

            _valueInputFilter.Dispose();
            _valueInputFilter = new DecimalInputFilter(_maxDigitsAfterDot);
            _decoratedEditText.SetFilters(new IInputFilter[]
            {
                _lengthInputFilter, _valueInputFilter
            });

            // Trims an existing Value to the new digit count through the Value setter, which
            // reformats the text and raises ValueChanged if the number changed.
            Value = Value?.CutFractionalPart(MaxDigitsAfterDot);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Recreates filters disposed on a previous detach before the handlers are attached.
            UpdateFiltersAndFormatting();
            _decoratedEditText.TextChanged += OnTextChanged;
            _decoratedEditText.FocusChanged += OnDecoratedEditTextFocusChanged;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // Writes the field directly, bypassing the setter, so typing does not reformat the
            // text under the cursor. Text that fails to parse, including empty text, becomes 0
            // rather than null.
            _decimalValue = decimal.TryParse(_decoratedEditText.Text, out var value) ? value : 0m;
            ValueChanged.Raise(this);
        }

        protected override void OnDetachedFromWindow()
        {
            _decoratedEditText.TextChanged -= OnTextChanged;
            _decoratedEditText.FocusChanged -= OnDecoratedEditTextFocusChanged;
            // Removes the filters from the edit text before they are disposed.
            _decoratedEditText.SetFilters(new IInputFilter[0]);

            _lengthInputFilter.Dispose();
            _valueInputFilter.Dispose();

            base.OnDetachedFromWindow();
        }

        public void SetInaccurateDigits()
        {
            _isInaccurateDigits = true;
        }

        public enum HorizontalTextAlignment
        {
            Start,
            End
        }
    }
}
