/*
 * Provides a numeric input with decrement and increment buttons, a hint label and an error label,
 * all inflated from one layout and looked up by id on each access. Every value write goes through
 * SetValueWithValidation, which clamps to MinValue and MaxValue while that range is valid,
 * refreshes button alpha and raises ValueChanged. The value lives only in the edit text and is
 * re-parsed on each read. Taps and holds arrive from two TapAndHoldTriggerBehavior instances that
 * exist only between attach and detach, and typed text comes back through OnEditTextChanged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Common.Domain.Symbols;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Extensions;
using static Core.Framework.Extension.Extensions.EventExtensions;
using static Core.Framework.Extension.Extensions.NumberToTimeSpanExtensions;
using static Core.Framework.Extension.Extensions.StringExtensions;
using static Core.Framework.Extension.Extensions.TaskExtensions;
using static Core.Framework.Extension.Exceptions.ObjectExtensions;
using static Mobile.Droid.miriNex.Extensions.DecoratedEditTextExtensions;
using static Mobile.Droid.miriNex.Views.Extensions.ViewExtensions;
using static Mobile.Droid.miriNex.Extensions.ViewStatesExtensions;
using Resource = Mobile.Droid.miriNex.Resource;
using AView = Android.Views.View;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.MaterialIncrementableNumericControl")]
	public sealed partial class MaterialIncrementableNumericControl : FrameLayout
	{
		/// <summary>
		/// Alpha of each button as inflated, captured in the constructor; UpdateButtonsTransparency
		/// dims relative to these, never to the current alpha.
		/// </summary>
		private readonly float _decrementOriginalAlpha;
		private readonly float _incrementOriginalAlpha;
		private Color _activeHintColor;
		private TapAndHoldTriggerBehavior _decrementTapAndHoldTriggerBehavior;
		private Color _defaultHintColor;
		private string _error;
		private TapAndHoldTriggerBehavior _incrementTapAndHoldTriggerBehavior;
		private bool _isCurrentStepOverflow;
		/// <summary>
		/// Set when a held-button step overflows decimal; OnTriggered ignores further triggers
		/// until the button is released.
		/// </summary>
		private bool _isValueOverflow;
		private ILtrControlsGravityService _ltrControlsGravityService;
		/// <summary>
		/// Backing value for the decimal filter; MaxDigitsAfterDot reads the limit back from the
		/// installed filter, not from this field.
		/// </summary>
		private int? _maxDigitsAfterDot;
		private decimal _maxValue = decimal.MaxValue;
		private decimal _minValue = decimal.MinValue;
		private Color _textColor;
		/// <summary>
		/// Number of hold triggers since the last release; while above zero, OnEditTextChanged
		/// skips revalidation.
		/// </summary>
		private int _triggerCount;
		private decimal? _defaultValue;
		private readonly TimeSpan _delayBetweenTriggers = 200.Milliseconds();
		private readonly TimeSpan _idleTime = 1.Seconds();
		/// <summary>
		/// Step for a single tap; each release also copies it into CurrentStep.
		/// </summary>
		public decimal StepSize { get; set; } = 1;

		public MaterialIncrementableNumericControl(Context context,
			IAttributeSet attrs) : base(context, attrs)
		{
			// Attaches the inflated layout to this view so the FindViewById properties below can
			// resolve its children.
			LayoutInflater.From(context).NotNull()
				.Inflate(Resource.Layout.MaterialIncrementableNumericControlLayout, this, true);

			EditText.InputType = InputTypes;
			EditText.TextDirection = TextDirection.Ltr;
			EditText.TextHorizontalGravity = GravityService.GravityStart;
			EditText.RemoveEditTextUnderline();
			EditText.FocusChanged += OnDecoratedEditTextFocusChanged;

			Click += OnClick;

			// Syncs Selected, and so the hint colour, with the initial focus state, since the
			// focus handler runs only on changes.
			OnDecoratedEditTextFocusChanged(EditText.IsFocused);

			// Needs the inflated buttons, so it must come after inflation.
			_decrementOriginalAlpha = DecrementButton.Alpha;
			_incrementOriginalAlpha = IncrementButton.Alpha;
			// Runs with _maxDigitsAfterDot still null, so no filter is installed and the current
			// text is only reformatted.
			ApplyFilters();
		}

		/// <summary>
		/// Resolved on first use and cached.
		/// </summary>
		private ILtrControlsGravityService GravityService =>
			_ltrControlsGravityService ?? (_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>());

		/// <summary>
		/// Limits are stored as given; clamping applies only while MinValue is below MaxValue.
		/// </summary>
		public decimal MaxValue
		{
			get => _maxValue;
			[UsedImplicitly]
			set
			{
				_maxValue = value;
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
			get => _defaultValue;
			[UsedImplicitly]
			set => _defaultValue = value;
		}

		public decimal Value
		{
			// Parses the edit text on every read; ParseDecimalOrDefault decides what empty or
			// unparseable text yields.
			get => EditText.Text.ParseDecimalOrDefault();
			// Writing clamps, reformats the text and raises ValueChanged, even when nothing
			// changed.
			set => SetValueWithValidation(value, true);
		}

		public override bool Enabled
		{
			// Enablement is held by the edit text and mirrored onto both buttons.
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
			get => HintTextView.Hint;
			set
			{
				HintTextView.Text = value;
				UpdateHintColor();
			}
		}

		public Color TextColor
		{
			get => _textColor;
			set
			{
				if (value == _textColor) return;

				_textColor = value;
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
				_activeHintColor = value;
				UpdateHintColor();
			}
		}

		public Color DefaultHintColor
		{
			get => _defaultHintColor;
			set
			{
				_defaultHintColor = value;
				UpdateHintColor();
			}
		}

		[UsedImplicitlyAttribute]
		public string Error
		{
			get => _error;
			set
			{
				_error = value;
				ErrorTextView.Text = value;
				// Whitespace-only errors count as absent for the underline and label visibility,
				// though the text is still assigned.
				var errorExists = !string.IsNullOrWhiteSpace(value);
				ErrorUnderlineView.Visibility = errorExists.ToViewState();
				ErrorTextView.Visibility = errorExists.ToVisibleOrInvisible();
				UpdateHintColor();
			}
		}

		public int? MaxDigitsAfterDot
		{
			// Reads the digit limit from the DecimalInputFilter on the edit text; null when no
			// such filter is installed.
			get => EditText.EditText.GetFilters().NotNull().OfType<DecimalInputFilter>().SingleOrDefault()
				?.MaxDigitsAfterDot;

			[UsedImplicitlyAttribute]
			set
			{
				// Null is ignored, so once set the limit cannot be cleared through this setter.
				if (value == null) return;

				_maxDigitsAfterDot = value;
				ApplyFilters();
			}
		}

		private static InputTypes InputTypes => InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;

		private decimal CurrentStep { get; set; }

		public override bool Selected
		{
			get => base.Selected;
			set
			{
				base.Selected = value;
				UpdateHintColor();
			}
		}

		private void OnClick(object sender, EventArgs e)
		{
			EditText.SetFocusAndShowKeyboard();
		}

		private void UpdateHintColor()
		{
			var context = Context;
			if (context == null) return;

			var activeColor = _activeHintColor;
			var defaultColor = _defaultHintColor;
			var currentColor = GetColorDependingOnApi(context);

			// Error wins over focus: with error text the hint takes the error colour, otherwise
			// the active colour when Selected and the default colour when not.
			HintTextView.SetTextColor(_error.HasChars() ? currentColor : Selected ? activeColor : defaultColor);
		}

		private static Color GetColorDependingOnApi(Context context)
		{
			// Context.GetColor needs API level 23, so older devices fall back to plain red.
			if ((int) Build.VERSION.SdkInt < 23) return Color.Red;
			return new Color(context.GetColor(Resource.Color.errorColor));
		}

		public void SetTheme(Theme value)
		{
			ConstraintLayout.SetBackgroundResource(value == Theme.Dark
				? Resource.Drawable.controlBackgroundDark
				: Resource.Drawable.controlBackgroundWhite);
		}

		private void OnDecoratedEditTextFocusChanged(bool isFocused)
		{
			Selected = isFocused;
		}

		private bool IsMaxMinValid()
		{
			// Equal or inverted limits turn clamping off entirely.
			return _minValue < _maxValue;
		}

		private void SetValueWithValidation(decimal value, bool updateEditText)
		{
			// With MinValue 0 and MaxValue 10, 12 is written back as 10 and -3 as 0 whatever
			// updateEditText says; an in-range value is written only when updateEditText is true,
			// since typed text already holds it.
			if (IsMaxMinValid() && value < MinValue) UpdateEditTextValue(MinValue);
			else if (IsMaxMinValid() && MaxValue < value) UpdateEditTextValue(MaxValue);
			else if (updateEditText) UpdateEditTextValue(value);

			UpdateButtonsTransparency();
			ValueChanged.Raise(this);
		}

		[UsedImplicitlyAttribute]
		public event EventHandler ValueChanged;

		private string ValueToString(decimal value)
		{
			// Formats with the installed filter's digit limit, passing -1 when there is none.
			return new DigitsInfo(MaxDigitsAfterDot ?? -1, 0).FormatPrice(value);
		}

		private void UpdateEditTextValue(decimal value)
		{
			var stringValue = ValueToString(value);
			// Avoids rewriting the edit text with identical text.
			if (stringValue == EditText.Text) return;

			EditText.Text = stringValue;
		}

		private void OnEditTextErrorTextClicked()
		{
			// Acts only while the edit text shows an error; restoring DefaultValue goes through
			// the Value setter, so it is clamped too.
			if (!EditText.ErrorEnabled) return;

			if (DefaultValue != null) Value = DefaultValue.Value;
		}
		
		private void OnIncrementTriggered()
		{
			OnTriggered(1);
		}

		private void OnDecrementTriggered()
		{
			OnTriggered(-1);
		}

		private void OnTriggered(int sign)
		{
			// Held-button step: counts the trigger, lets UpdateCurrentStepIfNeeded run, then adds
			// sign times CurrentStep; decimal throws OverflowException past its range, and the
			// flag then stops further steps until release.
			if (_isValueOverflow) return;

			_triggerCount++;
			UpdateCurrentStepIfNeeded();
			try
			{
				Value += sign * CurrentStep;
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
				// Single-tap step by StepSize; on overflow the value stays as it was.
				Value += StepSize;
			}
			catch (OverflowException)
			{
			}
		}

		private void TryDecrement()
		{
			try
			{
				Value -= StepSize;
			}
			catch (OverflowException)
			{
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// Behaviors are created on each attach, both with the 200 ms delay; everything
			// subscribed here is removed in OnDetachedFromWindow.
			_decrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(DecrementButton, _delayBetweenTriggers);
			_incrementTapAndHoldTriggerBehavior = TapAndHoldTriggerBehavior.Attach(IncrementButton, _delayBetweenTriggers);
			_decrementTapAndHoldTriggerBehavior.Triggered += OnDecrementTriggered;
			_decrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnDecrementButtonUpTriggered;
			_incrementTapAndHoldTriggerBehavior.Triggered += OnIncrementTriggered;
			_incrementTapAndHoldTriggerBehavior.ButtonUpTriggered += OnIncrementButtonUpTriggered;
			EditText.TextChanged += OnEditTextChanged;
			EditText.OnErrorTextClicked += OnEditTextErrorTextClicked;
		}

		private void ResetAfterButtonUpTriggered()
		{
			// Runs on every release, so the next hold starts from zero triggers with CurrentStep
			// back at StepSize.
			_triggerCount = 0;
			CurrentStep = StepSize;
			_isValueOverflow = false;
			_isCurrentStepOverflow = false;
		}

		private void OnIncrementButtonUpTriggered(bool isLongTap)
		{
			ResetAfterButtonUpTriggered();
			// A short tap steps only on release; a long tap has already stepped through Triggered.
			if (!isLongTap)
			{
				TryIncrement();
			}
		}

		private void OnDecrementButtonUpTriggered(bool isLongTap)
		{
			ResetAfterButtonUpTriggered();
			if (!isLongTap)
			{
				TryDecrement();
			}
		}

		private void OnEditTextChanged(object sender, EventArgs e)
		{
			// Text written by held-button steps is not revalidated here, since the Value setter
			// already did it.
			if (_triggerCount > 0) return;
			// Empty text is left alone so the field can be cleared while typing.
			if (EditText.Text == "") return;

			// Validates typed text without rewriting it unless it falls outside the limits.
			SetValueWithValidation(Value, false);
		}

		private void UpdateButtonsTransparency()
		{
			// At or past a limit the matching button drops to a quarter of its original alpha, for
			// example 1.0 becomes 0.25.
			DecrementButton.Alpha = Value <= MinValue ? _decrementOriginalAlpha / 4f : _decrementOriginalAlpha;
			IncrementButton.Alpha = Value >= MaxValue ? _incrementOriginalAlpha / 4f : _incrementOriginalAlpha;
		}

		private void ApplyFilters()
		{
			if (_maxDigitsAfterDot.HasValue)
			{
				// Replaces every filter on the edit text with a single decimal filter, or with
				// none.
				EditText.SetFilters(new IInputFilter[] { new DecimalInputFilter(_maxDigitsAfterDot.Value) });
			}
			else
			{
				EditText.SetFilters(Array.Empty<IInputFilter>());
			}

			// Reformats the current value so the text follows the new digit limit.
			UpdateEditTextValue(Value);
		}

		protected override void OnDetachedFromWindow()
		{
			// Null checks cover a detach without a prior attach.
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

			EditText.TextChanged -= OnEditTextChanged;
			EditText.OnErrorTextClicked -= OnEditTextErrorTextClicked;

			base.OnDetachedFromWindow();
		}
		
		/// <summary>
		/// Children are looked up on every access, not cached.
		/// </summary>
		private DecoratedEditText EditText => FindViewById<DecoratedEditText>(Resource.Id.Input);
		private ImageButton DecrementButton => FindViewById<ImageButton>(Resource.Id.DecrementButton);
		private ImageButton IncrementButton => FindViewById<ImageButton>(Resource.Id.IncrementButton);
		private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.ConstraintLayout);
		private TextView ErrorTextView => FindViewById<TextView>(Resource.Id.ErrorLabel);
		private TextView HintTextView => FindViewById<TextView>(Resource.Id.HintTextView);
		private AView ErrorUnderlineView => FindViewById<AView>(Resource.Id.ErrorUnderlineView);
	}
}
