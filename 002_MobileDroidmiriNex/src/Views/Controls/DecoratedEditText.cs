/*
 * Wraps a Material text input layout around an editor that it builds itself from the same XML
 * attributes. The constructor reads six custom attributes (four paddings, text size and sentence
 * capitalization), applies them to that editor and then adds it as the layout's child.
 * Text-change, editor-action, focus and error-label handlers are attached in OnAttachedToWindow
 * and removed in OnDetachedFromWindow. While attached they are re-raised as TextChanged, Done,
 * FocusChanged and OnErrorTextClicked. The error label is looked up by id whenever the view
 * attaches or ErrorEnabled is switched on, and handlers on any earlier label are dropped first.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.TestTools.Performance;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Register exposes the class to Java under this name, so XML layouts can refer to it by that
    /// name.
    /// </summary>
    [Register("ctrader.DecoratedEditText")]
    public class DecoratedEditText
        : TextInputLayout
    {
        /// <summary>
        /// Created in each constructor. Once AddView adopts it, the base EditText property refers
        /// to this same editor.
        /// </summary>
        private readonly AppCompatEditText _inputTextView;
        private bool _autoCapitalizeSentences;
        private int _backgroundColorResourceId;
        private int _errorTextAppearance;
        private int _textBottomPadding;
        private int _textEndPadding;

        /// <summary>
        /// The error label found by id. It stays null when no such view exists, and it holds
        /// handlers only while it is non-null.
        /// </summary>
        private AppCompatTextView _textInputError;
        /// <summary>
        /// Applied to the editor only when it is not null.
        /// </summary>
        private int? _textSize;
        private int _textStartPadding;
        private int _textTopPadding;

        // Needed for creating view from XML
        protected DecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
            // Only a bare editor is created here: no custom attributes are read and nothing is
            // added as a child.
            _inputTextView = new AppCompatEditText(Context);
        }

        public DecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The using block times the whole construction as one trace section.
            using (SystemTrace.Measure(() => $"{GetType()}.ctor"))
            {
                // Built from the same attrs, so standard editor attributes set in XML also reach
                // the inner editor.
                _inputTextView = new AppCompatEditText(context, attrs);
                // Attributes must be read first, because AddInputAsChild applies the size,
                // paddings and capitalization stored here.
                FillCustomAttributes(context, attrs);
                AddInputAsChild();
            }
        }

        public InputTypes InputType
        {
            get => EditText.InputType;
            set
            {
                EditText.InputType = value;
                //Apply LTR direction if we don't do this field won't have hint if field is expands to multi lines
                this.InitTextDirection();
            }
        }

        public string Text
        {
            get => EditText?.Text;
            set
            {
                // Returning early avoids rewriting identical text, which would fire text-change
                // handlers and move the caret again.
                if (value == EditText.Text)
                    return;

                EditText.Text = value;
                // Puts the caret at the end of the new text. A null text gives position 0.
                EditText.SetSelection(EditText.Text?.Length ?? 0);
            }
        }

        /// <summary>
        /// Wrote own implementation of ErrorEnabled property to prevent "unattractive" growth of the TextInputLayout height
        /// when Error is not set but ErrorEnabled=true.
        /// </summary>
        public override bool ErrorEnabled
        {
            get => base.ErrorEnabled;
            set
            {
                base.ErrorEnabled = value;
                // A real error message is never overwritten. With no message, enabling sets a
                // single space and disabling sets null. For example, ErrorEnabled=true with Error
                // null gives Error " ", while Error "Invalid" stays unchanged.
                if (string.IsNullOrWhiteSpace(Error))
                    Error = value ? " " : null;

                if (!value)
                    return;

                // Drops handlers on any previously found label before looking it up again, so
                // repeated enabling does not stack subscriptions.
                TryFindTextInputErrorAndSubscribeOnClick();

                // Adds 2dp of top padding to the label, but only if the label was found.
                _textInputError?.SetPaddingRelative(0, 2.DpToPx(), 0, 0);
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // Focus is cleared before disabling so the field does not stay focused while it is
                // disabled.
                if (!value)
                    ClearFocus();

                base.Enabled = value;
            }
        }

        public int ErrorTextAppearance
        {
            get => _errorTextAppearance;
            set
            {
                if (_errorTextAppearance == value)
                    return;
                _errorTextAppearance = value;
                SetErrorTextAppearance(_errorTextAppearance);
            }
        }
        public int BackgroundColorResourceId
        {
            get => _backgroundColorResourceId;
            set
            {
                // Zero is treated as "no resource" and ignored, as is the current id. Otherwise
                // the resolved color fills the whole layout's background, not only the editor's.
                if (_backgroundColorResourceId == value || value == 0)
                    return;

                _backgroundColorResourceId = value;
                var color = _backgroundColorResourceId.ColorFromResourceId();
                SetBackgroundColor(color);
            }
        }
        public string TextViewHint
        {
            get => _inputTextView.Hint;
            set => _inputTextView.Hint = value;
        }
        public GravityFlags TextHorizontalGravity
        {
            get => _inputTextView.Gravity;
            set => SetTextInputHorizontalGravity(value); 
        }
        /// <summary>
        /// Sums the Top offsets of the editor and of each ancestor below this layout, which gives
        /// the editor's vertical offset inside this control. For example, an editor at 10px inside
        /// a frame at 24px gives 34. The result is 0 when there is no editor, and the loop stops
        /// early on a null parent.
        /// </summary>
        public int HintAreaHeight
        {
            get
            {
                var top = 0;
                View view = EditText;
                do
                {
                    if (view == null)
                        break;
                    top += view.Top;
                    view = (View) view.Parent;
                } while (view != this);

                return top;
            }
        }

        /// <summary>
        /// Positions in the array returned by GetAttributes. For example, textSize is the fourth
        /// entry, so its index is 3. A subclass that overrides GetAttributes must override these to
        /// match.
        /// </summary>
        protected virtual int TextStartPaddingIndex => 4;
        protected virtual int TextTopPaddingIndex => 5;
        protected virtual int TextEndPaddingIndex => 2;
        protected virtual int TextBottomPaddingIndex => 1;
        protected virtual int TextSizeIndex => 3;
        protected virtual int AutoCapitalizeSentencesIndex => 0;

        /// <summary>
        /// Replacing the background drawable can reset a view's padding, so the four paddings are
        /// captured first and restored afterwards.
        /// </summary>
        public void RemoveEditTextUnderline()
        {
            var startPadding = _inputTextView.PaddingStart;
            var topPadding = _inputTextView.PaddingTop;
            var endPadding = _inputTextView.PaddingEnd;
            var bottomPadding = _inputTextView.PaddingBottom;

            _inputTextView.SetBackgroundColor(Color.Transparent);
            ViewCompat.SetPaddingRelative(_inputTextView, startPadding, topPadding, endPadding, bottomPadding);
        }

        // ReSharper disable once UncommonField
        public event Action<ViewStates> ParentViewVisibilityChanged;

        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);
            // Only visibility changes of the direct parent are forwarded. Changes to this view or
            // to higher ancestors are not.
            if (changedView == Parent)
                ParentViewVisibilityChanged?.Raise(visibility);
        }

        public void SetFilters(IInputFilter[] filters)
        {
            _inputTextView.SetFilters(filters);
        }

        public event Action OnErrorTextClicked;

        private void TryFindTextInputErrorAndSubscribeOnClick()
        {
            TryUnsubscribeTextInputError();
            // Subscribes to the label's clicks and text changes, and only when the view is found.
            _textInputError = FindViewById<AppCompatTextView>(Resource.Id.editTextInput_textinput_error);
            if (_textInputError == null)
                return;

            _textInputError.Click += OnErrorTextInputClick;
            _textInputError.AfterTextChanged += OnErrorTextInputTextChanged;
        }

        private void OnErrorTextInputTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // Restores full opacity each time the label's text changes.
            if (_textInputError != null)
                _textInputError.Alpha = 1f;
        }

        private void TryUnsubscribeTextInputError()
        {
            if (_textInputError == null)
                return;
            _textInputError.Click -= OnErrorTextInputClick;
            _textInputError.AfterTextChanged -= OnErrorTextInputTextChanged;
            // Clearing the reference makes a second call a no-op.
            _textInputError = null;
        }

        private void OnErrorTextInputClick(object sender, EventArgs e)
        {
            OnErrorTextClicked?.Raise();
        }

        protected virtual void OnFocusChange(object sender, View.FocusChangeEventArgs eventArgs)
        {
            FocusChanged?.Raise(eventArgs.HasFocus);
        }

        private void FillCustomAttributes(Context context, IAttributeSet attrs)
        {
            // The using block disposes the typed array once the values are read.
            using (var attributes = context.ObtainUnsortedStyledAttributes(attrs, GetAttributes()))
            {
                FillAttributes(attributes.Array);
            }
        }

        protected virtual void FillAttributes(TypedArray attributes)
        {
            // Each default is the editor's current padding, so an attribute that is absent leaves
            // that side unchanged.
            _textStartPadding = attributes.GetDimensionPixelOffset(TextStartPaddingIndex,
                _inputTextView.PaddingStart);
            _textTopPadding = attributes.GetDimensionPixelOffset(TextTopPaddingIndex,
                _inputTextView.PaddingTop);
            _textEndPadding = attributes.GetDimensionPixelOffset(TextEndPaddingIndex,
                _inputTextView.PaddingEnd);
            _textBottomPadding = attributes.GetDimensionPixelOffset(TextBottomPaddingIndex,
                _inputTextView.PaddingBottom);
            _textSize = attributes.GetDimensionPixelSize(TextSizeIndex);
            // Capitalization stays off unless the attribute is set.
            _autoCapitalizeSentences = attributes.GetBoolean(AutoCapitalizeSentencesIndex, false);
        }

        protected virtual int[] GetAttributes()
        {
            // The order of this array defines the index properties above.
            return new[]
            {
                Resource.Attribute.autoCapitalizeSentences,
                Resource.Attribute.textBottomPadding,
                Resource.Attribute.textEndPadding,
                Resource.Attribute.textSize,
                Resource.Attribute.textStartPadding,
                Resource.Attribute.textTopPadding
            };
        }

        private void AddInputAsChild()
        {
            using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddInputAsChild)}"))
            {
                // The editor neither saves nor restores its own instance state, either directly or
                // through its parent.
                _inputTextView.SaveEnabled = false;
                _inputTextView.SaveFromParentEnabled = false;

                if (_textSize != null)
                    _inputTextView.SetTextSize(ComplexUnitType.Px, _textSize.Value);

                using (SystemTrace.Measure(() => $"{GetType()}.{nameof(SetTextInputHorizontalGravity)}"))
                {
                    // Start is one of the five values SetTextInputHorizontalGravity accepts. Other
                    // values throw.
                    SetTextInputHorizontalGravity(GravityFlags.Start); //Default gravity
                }

                SetDefaultTextPadding();

                AdjustInputTypeIfNeeded();

                using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddView)}"))
                {
                    // Added last, so the editor is fully configured when the layout adopts it as
                    // its EditText.
                    AddView(_inputTextView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                }
            }
        }

        private void AdjustInputTypeIfNeeded()
        {
            if (!_autoCapitalizeSentences)
                return;

            // The OR keeps any input-type flags already set from XML and only adds sentence
            // capitalization.
            _inputTextView.InputType |= InputTypes.TextFlagCapSentences;
        }

        private void SetDefaultTextPadding()
        {
            _inputTextView.SetPaddingRelative(_textStartPadding, _textTopPadding,
                _textEndPadding, _textBottomPadding);
        }

        public event EventHandler TextChanged;

        public event Action<bool> FocusChanged;


        public event Action Done;

        public void FocusEditor()
        {
            EditText.RequestFocus();
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            OnTextChanged();
        }

        protected virtual void OnTextChanged()
        {
            RaiseTextChanged();
        }

        protected void RaiseTextChanged()
        {
            TextChanged?.Raise(this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Applied on every attach, replacing any appearance set earlier through
            // ErrorTextAppearance.
            SetErrorTextAppearance(Resource.Style.TextAppearance_Bold_Red_Footnote);
            EditText.TextChanged += OnTextChanged;
            EditText.EditorAction += OnEditorAction;
            // Each subscription here is matched by a removal in OnDetachedFromWindow, so attaching
            // again does not double-subscribe.
            _inputTextView.FocusChange += OnFocusChange;

            TryFindTextInputErrorAndSubscribeOnClick();
        }

        private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            //Send action done that EditText was changed
            Done?.Raise();
            // Done is raised for every editor action, not only the Done action. Only Done and Next
            // get extra handling.
            if (e.ActionId == ImeAction.Done)
            {
                this.HideKeyboard();
            }
            else if (e.ActionId == ImeAction.Next)
            {
                // Moves focus to the next focusable view in the forward direction. If there is
                // none, nothing happens.
                EditText.FocusSearch(FocusSearchDirection.Forward)?.RequestFocus();
            }
        }

        protected override void OnDetachedFromWindow()
        {
            EditText.TextChanged -= OnTextChanged;
            EditText.EditorAction -= OnEditorAction;
            _inputTextView.FocusChange -= OnFocusChange;
            TryUnsubscribeTextInputError();

            // Handlers are removed before the base detach runs.
            base.OnDetachedFromWindow();
        }

        private void SetTextInputHorizontalGravity(GravityFlags value)
        {
            // Only these five exact values are accepted. A combination such as Start|Top throws
            // NotSupportedException. The accepted value is always combined with vertical
            // centering, so End becomes CenterVertical|End.
            switch (value)
            {
                case GravityFlags.Left:
                case GravityFlags.Right:
                case GravityFlags.Start:
                case GravityFlags.End:
                case GravityFlags.CenterHorizontal:
                    _inputTextView.Gravity = GravityFlags.CenterVertical | value;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
