/*
 * Provides a numeric input field with decrement and increment buttons on either side, registered
 * for use in Android layouts. The value lives only as text in the inflated DecoratedEditText: the
 * Value getter parses that text, and the setter clamps to MinValue/MaxValue, rewrites the text,
 * dims a button at its bound and raises ValueChanged. Tap-and-hold behaviours attached in
 * OnAttachedToWindow repeatedly add the current step while a button is held. On release the hold
 * state is reset, and a short tap adds StepSize once. Input filters for decimal places and length
 * are rebuilt together whenever either limit changes, and event wiring done on attach is undone on
 * detach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Symbols;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Extensions;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.IncrementableNumericControl")]
    public partial class IncrementableNumericControl : FrameLayout
    {
        private const string XmlNamespaceAndroid = "http://schemas.android.com/apk/res/android";

        /// <summary>
        /// Interval between repeated triggers while a button is held, passed to both tap-and-hold
        /// behaviours.
        /// </summary>
        private readonly TimeSpan _delayBetweenTriggers = 200.Milliseconds();
        private readonly TimeSpan _idleTime = 1.Seconds();
        /// <summary>
        /// Button alphas captured right after inflation; the dimmed state is a quarter of these,
        /// and the full state restores them exactly.
        /// </summary>
        private readonly float _decrementOriginalAlpha;
        private readonly float _incrementOriginalAlpha;
        /// <summary>
        /// Taken from android:maxLength in the layout; null when the attribute is absent or not
        /// positive, so no length filter is added.
        /// </summary>
        private readonly int? _maxLength;
        private Color _activeHintColor;
        private TapAndHoldTriggerBehavior _decrementTapAndHoldTriggerBehavior;
        private Color _defaultHintColor;
        private decimal _maxValue = decimal.MaxValue;
        private decimal _minValue = decimal.MinValue;
        private TapAndHoldTriggerBehavior _incrementTapAndHoldTriggerBehavior;
        private bool _isCurrentStepOverflow;
        /// <summary>
        /// Set when a held-button step overflows decimal; it blocks further triggers until the
        /// button is released.
        /// </summary>
        private bool _isValueOverflow;
        private ILtrControlsGravityService _ltrControlsGravityService;
        private int? _maxDigitsAfterDot;
        /// <summary>
        /// Holds +1 or -1 depending on which button triggered, so OnTriggered serves both
        /// directions.
        /// </summary>
        private int _sign;
        private Color _textColor;
        /// <summary>
        /// Number of triggers in the current hold; while it is above zero, text changes are not
        /// re-validated, and it returns to 0 on button release.
        /// </summary>
        private int _triggerCount;
        private decimal? defaultValue;

        public decimal StepSize { get; set; } = 1;

        public IncrementableNumericControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Attaching the inflated layout to this view lets the EditText and button properties
            // below find their children by id, and every following line depends on that.
            LayoutInflater.From(context).NotNull().Inflate(Resource.Layout.incrementable_numeric_control, this, true);

            EditText.InputType = GetInputType(context, attrs);
            EditText.TextDirection = TextDirection.Ltr;
            EditText.TextHorizontalGravity = GravityService.GravityStart;

            _decrementOriginalAlpha = DecrementButton.Alpha;
            _incrementOriginalAlpha = IncrementButton.Alpha;
            // Must be read before ApplyFilters so that the length filter is part of the first
            // filter set.
            _maxLength = GetMaxLength(attrs);

            ApplyFilters();
        }

        /// <summary>
        /// Resolved lazily from the root resolver on first use and cached in the field.
        /// </summary>
        private ILtrControlsGravityService GravityService => _ltrControlsGravityService ??
                                                             (_ltrControlsGravityService =
                                                                 RootResolver.Instance
                                                                     .Resolve<ILtrControlsGravityService>());

        public decimal MaxValue
        {
            get => _maxValue;
            [UsedImplicitly]
            set
            {
                _maxValue = value;
                // Re-dims the buttons against the new bound; the current value is not re-clamped
                // here.
                UpdateButtonsTransparency();
            }
        }

        public decimal MinValue
        {
            get => _minValue;
            [UsedImplicitly]
            set
            {
                _minValue = value;
                UpdateButtonsTransparency();
            }
        }

        public decimal? DefaultValue
        {
            get => defaultValue;
            [UsedImplicitly]
            set => defaultValue = value;
        }

        public decimal Value
        {
            // The text is the only store of the value, so every read parses it again.
            get => EditText.Text.ParseDecimalOrDefault();
            set => SetValueWithValidation(value);
        }

        public override bool Enabled
        {
            get => EditText.Enabled;
            set
            {
                EditText.Enabled = value;
                DecrementButton.Enabled = value;
                IncrementButton.Enabled = value;
            }
        }

        public string Hint
        {
            get => EditText.Hint;
            set
            {
                // A null or empty hint turns the hint off entirely rather than showing a blank
                // one.
                EditText.HintEnabled = !value.IsNullOrEmpty();
                EditText.Hint = value;
            }
        }

        public Color TextColor
        {
            get => _textColor;
            set
            {
                if (value == _textColor) return;

                _textColor = value;
                // Tints the text and both button icons with the same colour.
                EditText.EditText.SetTextColor(value);
                IncrementButton.SetColorFilter(value);
                DecrementButton.SetColorFilter(value);
            }
        }

        public Color ActiveHintColor
        {
            get => _activeHintColor;
            set
            {
                if (_activeHintColor == value) return;

                _activeHintColor = value;
                EditText.HintTextColor = ColorStateList.ValueOf(_activeHintColor);
            }
        }

        public Color DefaultHintColor
        {
            get => _defaultHintColor;
            set
            {
                if (_defaultHintColor == value) return;

                _defaultHintColor = value;
                EditText.DefaultHintTextColor = ColorStateList.ValueOf(_defaultHintColor);
                // The same colour also tints the field's background.
                EditText.EditText.BackgroundTintList = ColorStateList.ValueOf(_defaultHintColor);
            }
        }

        [UsedImplicitly]
        public string Error
        {
            get => EditText.Error;
            set
            {
                // Blank text clears the error and disables the error slot; any other text only
                // sets the message.
                if (string.IsNullOrWhiteSpace(value))
                {
                    EditText.Error = null;
                    EditText.ErrorEnabled = false;
                    return;
                }

                EditText.Error = value;
            }
        }

        public int? MaxDigitsAfterDot
        {
            // Reads the limit back from the installed DecimalInputFilter rather than the field, so
            // it is null until a limit has been applied.
            get => EditText.EditText.GetFilters().NotNull().OfType<DecimalInputFilter>().SingleOrDefault()?.MaxDigitsAfterDot;
            [UsedImplicitly]
            set
            {
                // Null is ignored, so once a limit is set it cannot be removed through this
                // setter.
                if (value == null) return;

                _maxDigitsAfterDot = value;
                ApplyFilters();
            }
        }

        private decimal CurrentStep { get; set; }

        /// <summary>
        /// Clamping applies only when the bounds form a real range; when MinValue is not below
        /// MaxValue, any value is accepted.
        /// </summary>
        private bool IsMaxMinValid() => _minValue < _maxValue;

        /// <summary>
        /// With updateEditText false, an in-range value leaves the text as typed, while an
        /// out-of-range value is still replaced by the bound. For example, with a range of 0 to 10,
        /// a value of 12 rewrites the text to the formatted 10. ValueChanged is raised in every
        /// case.
        /// </summary>
        private void SetValueWithValidation(decimal value, bool updateEditText = true)
        {
            if (IsMaxMinValid() && value < MinValue)
                UpdateEditTextValue(MinValue);
            else if (IsMaxMinValid() && MaxValue < value)
                UpdateEditTextValue(MaxValue);
            else if (updateEditText)
                UpdateEditTextValue(value);

            UpdateButtonsTransparency();

            ValueChanged.Raise(this);
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Formats with the decimal-place limit taken from the filter, passing -1 when no such
        /// filter is installed.
        /// </summary>
        private string ValueToString(decimal value) => new DigitsInfo(MaxDigitsAfterDot ?? -1, 0).FormatPrice(value);

        private void UpdateEditTextValue(decimal value)
        {
            var text = ValueToString(value);
            // Skipping identical text avoids a redundant text change and the TextChanged handling
            // it would start.
            if (text == EditText.Text) return;
            EditText.Text = text;
        }

        private void OnEditTextErrorTextClicked()
        {
            // Acts only while an error is shown, and then resets to DefaultValue if one is set.
            if (!EditText.ErrorEnabled) return;

            if (DefaultValue != null) Value = DefaultValue.Value;
        }

        private static InputTypes GetInputType(Context context, IAttributeSet attrs)
        {
            using (var styles = context.ObtainUnsortedStyledAttributes(attrs, new[] { Android.Resource.Attribute.InputType }))
                return styles.Array.GetEnum(0, InputTypes.ClassNumber | InputTypes.NumberFlagDecimal);
        }

        private static int? GetMaxLength(IAttributeSet attrs)
        {
            var maxLength = attrs.GetAttributeIntValue(XmlNamespaceAndroid, "maxLength", 0);
            return maxLength > 0 ? maxLength : (int?)null;
        }

        private void OnIncrementTriggered()
        {
            _sign = 1;
            OnTriggered();
        }

        private void OnDecrementTriggered()
        {
            _sign = -1;
            OnTriggered();
        }

        private void OnTriggered()
        {
            // After an overflow, further triggers in the same hold do nothing until release resets
            // the flag.
            if (_isValueOverflow) return;

            // Counting before the change makes the resulting text change skip re-validation,
            // because the Value setter already validates.
            _triggerCount++;
            UpdateCurrentStepIfNeeded();
            try
            {
                // Decimal arithmetic throws OverflowException past its range instead of wrapping;
                // the catch turns that into a stop for the rest of the hold.
                Value += _sign * CurrentStep;
            }
            catch (OverflowException)
            {
                _isValueOverflow = true;
            }
        }

        private void TryIncrement()
        {
            try
            {
                // An overflow on a single step is ignored, leaving the value as it was.
                Value += StepSize;
            }
            catch (OverflowException) { }
        }

        private void TryDecrement()
        {
            try
            {
                Value -= StepSize;
            }
            catch (OverflowException) { }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // The behaviours are created here, not in the constructor, and disposed on detach, so
            // each attach gets a fresh pair.
            _decrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(DecrementButton, _delayBetweenTriggers);
            _incrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(IncrementButton, _delayBetweenTriggers);

            _decrementTapAndHoldTriggerBehavior.Triggered += OnDecrementTriggered;
            _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnDecrementButtonUpTriggered;

            _incrementTapAndHoldTriggerBehavior.Triggered += OnIncrementTriggered;
            _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnIncrementButtonUpTriggered;

            EditText.TextChanged += OnEditTextChanged;
            EditText.OnErrorTextClicked += OnEditTextErrorTextClicked;

            // Keeps the button heights matched to the field whenever the layout changes.
            LayoutChange += RefreshIncrementAndDecrementButtonsHeight;
        }

        private void RefreshIncrementAndDecrementButtonsHeight(object sender, LayoutChangeEventArgs e)
        {
            // Without a hint, the buttons keep their layout height.
            if (Hint == null) return;

            // For example, a hint area of 20, field height of 48, top padding of 8 and bottom
            // padding of 4 give 20 + 48 + 8 - 4 = 72.
            var height = EditText.HintAreaHeight + EditText.EditText.Height + EditText.EditText.PaddingTop - EditText.EditText.PaddingBottom;
            AdjustViewHeight(IncrementButton, height);
            AdjustViewHeight(DecrementButton, height);
        }

        private static void AdjustViewHeight(View button, int height)
        {
            var layoutParameters = button.LayoutParameters;

            if (layoutParameters == null) return;

            // Assigning the params back is what makes Android request a new layout with the
            // changed height.
            layoutParameters.Height = height;

            button.LayoutParameters = layoutParameters;
        }

        /// <summary>
        /// Returns the hold state to its idle values, so the next press starts from StepSize with
        /// zero triggers.
        /// </summary>
        private void ResetAfterButtonUpTriggered()
        {
            _triggerCount = 0;
            CurrentStep = StepSize;
            _isValueOverflow = false;
            _isCurrentStepOverflow = false;
        }

        private void OnIncrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            // Only a short tap adds one StepSize on release; a long tap adds nothing here.
            if (!isLongTap) TryIncrement();
        }

        private void OnDecrementButtonUpTriggered(bool isLongTap)
        {
            ResetAfterButtonUpTriggered();

            if (!isLongTap) TryDecrement();
        }

        private void OnEditTextChanged(object sender, EventArgs e)
        {
            // Changes made during a hold are skipped because the Value setter that caused them has
            // already validated.
            if (_triggerCount > 0) return;

            // A cleared field stays empty instead of being validated and replaced; its value (0) is
            // still reported, so a form's rule sees that no value is given.
            if (EditText.Text == "")
            {
                ValueChanged.Raise(this);
                return;
            }

            // Validates the typed value without rewriting in-range text, so typing is not
            // interrupted.
            SetValueWithValidation(Value, false);
        }

        private void UpdateButtonsTransparency()
        {
            // A button drops to a quarter of its original alpha once the value is at or beyond its
            // bound; for example, an alpha of 1.0 becomes 0.25.
            DecrementButton.Alpha = Value <= MinValue ? _decrementOriginalAlpha / 4 : _decrementOriginalAlpha;
            IncrementButton.Alpha = Value >= MaxValue ? _incrementOriginalAlpha / 4 : _incrementOriginalAlpha;
        }

        private void ApplyFilters()
        {
            // The whole set is rebuilt each time, so changing one limit keeps the other.
            var filters = new List<IInputFilter>();

            if (_maxDigitsAfterDot != null)
                filters.Add(new DecimalInputFilter(_maxDigitsAfterDot.Value));

            if (_maxLength != null)
                filters.Add(new InputFilterLengthFilter(_maxLength.Value));

            EditText.SetFilters(filters.ToArray());

            // Re-formats the current text under the new digit limit.
            UpdateEditTextValue(Value);
        }

        protected override void OnDetachedFromWindow()
        {
            // The null checks cover a detach that had no matching attach.
            if (_decrementTapAndHoldTriggerBehavior != null)
            {
                _decrementTapAndHoldTriggerBehavior.Triggered -= OnDecrementTriggered;
                _decrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnDecrementButtonUpTriggered;
                _decrementTapAndHoldTriggerBehavior.Dispose();
                _decrementTapAndHoldTriggerBehavior = null;
            }

            if (_incrementTapAndHoldTriggerBehavior != null)
            {
                _incrementTapAndHoldTriggerBehavior.Triggered -= OnIncrementTriggered;
                _incrementTapAndHoldTriggerBehavior.ButtonUpTriggered -= OnIncrementButtonUpTriggered;
                _incrementTapAndHoldTriggerBehavior.Dispose();
                _incrementTapAndHoldTriggerBehavior = null;
            }

            // Unsubscribing mirrors OnAttachedToWindow, so a later reattach does not add duplicate
            // handlers.
            EditText.TextChanged -= OnEditTextChanged;
            EditText.OnErrorTextClicked -= OnEditTextErrorTextClicked;

            LayoutChange -= RefreshIncrementAndDecrementButtonsHeight;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Looked up by id on every access rather than cached.
        /// </summary>
        private DecoratedEditText EditText => FindViewById<DecoratedEditText>(Resource.Id.edit_text);

        private ImageButton DecrementButton => FindViewById<ImageButton>(Resource.Id.decrementButton);

        private ImageButton IncrementButton => FindViewById<ImageButton>(Resource.Id.incrementButton);
    }
}
