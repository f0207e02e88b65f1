/*
 * Extends Material's TextInputLayout with an AppCompatEditText built from the same attributes and
 * added as its child, so TextInputLayout treats it as its edit text. The wrapper forwards the
 * child's text changes as its own TextChanged, hides the keyboard on the Done action, and hides
 * Material's error text view while error mode stays on. Event wiring is set up in
 * OnAttachedToWindow and removed in OnDetachedFromWindow.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.Performance;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.TestTools.Performance;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.SizeControlDecoratedEditText")]
	public class SizeControlDecoratedEditText : TextInputLayout
	{

		private readonly AppCompatEditText _inputTextView;
		private AppCompatTextView _textInputError;

		/// <summary>
		/// Constructor for wrapping an existing Java object; _inputTextView is not created on this
		/// path.
		/// </summary>
		protected SizeControlDecoratedEditText(IntPtr javaReference,
			Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public SizeControlDecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			using (SystemTrace.Measure(() => $"{GetType()}.ctor"))
			{
				_inputTextView = new AppCompatEditText(context, attrs);
				AddInputAsChild();
			}
		}

		public string Text
		{
			// Reading never yields null; missing text becomes an empty string.
			get => EditText.Text ?? string.Empty;
			set
			{
				EditText.Text = value;
				// Moves the caret to the end of the new text.
				EditText.SetSelection(EditText.Text?.Length ?? 0);
			}
		}

		public override bool ErrorEnabled
		{
			get => base.ErrorEnabled;
			set
			{
				base.ErrorEnabled = value;

				// A blank error becomes a single space when enabling and null when disabling; a
				// non-blank error is kept either way.
				if (string.IsNullOrWhiteSpace(Error)) 
					Error = value ? " " : null;

				if (!value) return;
				// Material's error label is found by its library id and hidden.
				TryFindTextInputErrorAndHide();
			}
		}

		public override bool Enabled
		{
			get => base.Enabled;
			set
			{
				// Focus is dropped before the view is disabled.
				if (!value) 
					this.ClearFocus();

				base.Enabled = value;
			}
		}

		public GravityFlags TextHorizontalGravity
		{
			// Returns the combined flags, for example CenterVertical | Start, which the setter
			// does not accept back.
			get => _inputTextView.Gravity;
			set => SetTextInputHorizontalGravity(value);
		}

		public event EventHandler TextChanged;
		public void FocusEditor()
		{
			EditText.RequestFocus();
		}

		private void TryFindTextInputErrorAndHide()
		{
			_textInputError = FindViewById<AppCompatTextView>(Resource.Id.textinput_error);
			if (_textInputError != null) _textInputError.Visibility = ViewStates.Gone;
		}

		private void AddInputAsChild()
		{
			using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddInputAsChild)}"))
			{
				// The child neither saves its own state nor is saved with its parent's state.
				_inputTextView.SaveEnabled = false;
				_inputTextView.SaveFromParentEnabled = false;
				
				using (SystemTrace.Measure(() => $"{GetType()}.{nameof(SetTextInputHorizontalGravity)}"))
					SetTextInputHorizontalGravity(GravityFlags.Start);
				
				using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddView)}"))
					AddView(_inputTextView, new LinearLayout.LayoutParams(LayoutParams.MatchParent,
						LayoutParams.WrapContent));
			}
		}
		
		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			RaiseTextChanged();
		}

		private void RaiseTextChanged()
		{
			TextChanged.Raise(this);
		}
		
		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			EditText.TextChanged += OnTextChanged;
			EditText.EditorAction += OnEditorAction;
			TryFindTextInputErrorAndHide();
		}

		private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			if (e.ActionId == ImeAction.Done)
				this.HideKeyboard();
		}

		protected override void OnDetachedFromWindow()
		{
			EditText.TextChanged -= OnTextChanged;
			EditText.EditorAction -= OnEditorAction;
			base.OnDetachedFromWindow();
		}

		private void SetTextInputHorizontalGravity(GravityFlags value)
		{
			switch (value)
			{
				case GravityFlags.Start:
				case GravityFlags.End:
				case GravityFlags.Left:
				case GravityFlags.Right:
				case GravityFlags.CenterHorizontal:
					// Only horizontal values reach here, each combined with CenterVertical, so
					// Start gives CenterVertical | Start; any other value throws
					// NotSupportedException.
					_inputTextView.Gravity = GravityFlags.CenterVertical | value;
					return;
				default:
					throw new NotSupportedException();
			}
		}
	}
}
