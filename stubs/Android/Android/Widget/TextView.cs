// Stand-in for android.widget.TextView: keeps text, hint and text settings; setting text fires the text-change events.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public partial class TextView : View
    {
        private ICharSequence _text = new Java.Lang.String(string.Empty);
        private EditableText _editable;
        private IInputFilter[] _filters = new IInputFilter[0];
        private Android.Graphics.Drawables.Drawable[] _compoundDrawables = new Android.Graphics.Drawables.Drawable[4];

        public TextView(Context context) : this(context, null)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Only text, hint and textSize are read from XML; Android also applies attributes such
            // as textColor, maxLines and inputType.
            if (attrs is XmlAttributeSet xml)
            {
                if (xml.Find("text") is string text)
                {
                    _text = new Java.Lang.String(ResourceText(text));
                }

                if (xml.Find("hint") is string hint)
                {
                    Hint = ResourceText(hint);
                }

                if (xml.Find("textSize") is string size)
                {
                    TextSize = Dimension(size, 0);
                }
            }
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2
        }

        /// <summary>Measures its text as the stand-in's Layout sets it: half the text size wide and 1.2 times high a character.</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var lines = Text.Split('\n');
            var width = (int)System.Math.Ceiling(lines.Max(l => l.Length) * TextSize / 2) + PaddingLeft + PaddingRight;
            var height = (int)System.Math.Ceiling(System.Math.Min(lines.Length, MaxLines) * TextSize * 1.2f) + PaddingTop + PaddingBottom;
            SetMeasuredDimension(ViewGroup.ResolveSize(System.Math.Max(width, MinimumWidth), widthMeasureSpec), ViewGroup.ResolveSize(System.Math.Max(height, MinimumHeight), heightMeasureSpec));
        }

        public string Text
        {
            get => _text?.ToString() ?? string.Empty;
            set => SetText(new Java.Lang.String(value ?? string.Empty), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => _text;
            set => SetText(value, BufferType.Normal);
        }

        /// <summary>
        /// Always gives a wrapper over Text, unlike Android's getEditableText, which returns null
        /// when the text is not editable.
        /// </summary>
        public IEditable EditableText => _editable ??= new EditableText(() => Text, value => Text = value);

        public virtual ICharSequence HintFormatted { get; set; }

        public string Hint
        {
            get => HintFormatted?.ToString();
            set => HintFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public float TextSize { get; set; } = 14 * 2.75f;

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

        public int MaxLines { get; set; } = int.MaxValue;

        public Android.Content.Res.ColorStateList TextColors { get; private set; } = Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.Black);

        public int CurrentTextColor => TextColors.DefaultColor;

        public Android.Content.Res.ColorStateList HintTextColors { get; private set; }

        public Android.Graphics.Typeface Typeface { get; set; }

        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }

        public InputTypes InputType { get; set; }

        public bool AllCaps { get; private set; }

        /// <summary>
        /// Leaves out CompoundDrawablePadding, which Android adds to the total padding on any side
        /// that has a drawable.
        /// </summary>
        public int TotalPaddingLeft => PaddingLeft + (_compoundDrawables[0]?.IntrinsicWidth ?? 0);

        public int TotalPaddingTop => PaddingTop + (_compoundDrawables[1]?.IntrinsicHeight ?? 0);

        public int TotalPaddingRight => PaddingRight + (_compoundDrawables[2]?.IntrinsicWidth ?? 0);

        public void SetTextColor(Android.Graphics.Color color) => TextColors = Android.Content.Res.ColorStateList.ValueOf(color);

        public void SetTextColor(Android.Content.Res.ColorStateList colors) => TextColors = colors;

        public void SetHintTextColor(Android.Graphics.Color color) => HintTextColors = Android.Content.Res.ColorStateList.ValueOf(color);

        public void SetHintTextColor(Android.Content.Res.ColorStateList colors) => HintTextColors = colors;

        public void SetTypeface(Android.Graphics.Typeface typeface, Android.Graphics.TypefaceStyle style) =>
            Typeface = Android.Graphics.Typeface.Create(typeface?.FamilyName, style);

        /// <summary>
        /// Only records the id, while Android's setTextAppearance applies the style's size, color
        /// and other text attributes.
        /// </summary>
        public void SetTextAppearance(int resId) => TextAppearance = resId;

        public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;

        internal int TextAppearance { get; private set; }

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public void SetRawInputType(InputTypes type) => InputType = type;

        /// <summary>
        /// Only sets MaxLines, while Android's setSingleLine also changes the transformation method
        /// and turns on horizontal scrolling.
        /// </summary>
        public void SetSingleLine() => MaxLines = 1;

        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;

        public Android.Graphics.Drawables.Drawable[] GetCompoundDrawables() => (Android.Graphics.Drawables.Drawable[])_compoundDrawables.Clone();

        /// <summary>
        /// Stores the drawables without setting their bounds, whereas Android sets each one to its
        /// intrinsic size.
        /// </summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom) =>
            _compoundDrawables = new[] { left, top, right, bottom };

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) =>
            _compoundDrawables = new[] { left, top, right, bottom }.Select(id => id == 0 ? null : Resources.GetDrawable(id, null)).ToArray();

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (MovementMethod != null && _text is ISpannable spannable && MovementMethod.OnTouchEvent(this, spannable, e))
            {
                return true;
            }

            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Builds a new Layout on each read, while Android returns the laid-out one, or null before
        /// the first layout.
        /// </summary>
        public Layout Layout => new Layout(Text, TextSize);

        public int Length() => Text.Length;

        public void SetText(string text) => Text = text;

        public void SetText(string text, BufferType type) => SetText(new Java.Lang.String(text ?? string.Empty), type);

        public void SetText(int resid) => Text = Resources.GetString(resid);

        public void SetText(ICharSequence text) => SetText(text, BufferType.Normal);

        public IInputFilter[] GetFilters() => (IInputFilter[])_filters.Clone();

        public virtual void SetFilters(IInputFilter[] filters) => _filters = filters ?? new IInputFilter[0];

        public int CompoundDrawablePadding { get; set; }

        public bool IsCursorVisible { get; private set; } = true;

        public void SetCursorVisible(bool visible) => IsCursorVisible = visible;

        /// <summary>
        /// The buffer type is ignored and the text is kept as given, while Android converts it to a
        /// spannable or editable buffer by type.
        /// </summary>
        public virtual void SetText(ICharSequence text, BufferType type)
        {
            foreach (var filter in _filters)
            {
                text = filter.FilterFormatted(text ?? new Java.Lang.String(string.Empty), 0, text?.Length() ?? 0, new SpannableString(string.Empty), 0, 0) ?? text;
            }

            var oldText = Text;
            var newText = text?.ToString() ?? string.Empty;
            _text = text ?? new Java.Lang.String(string.Empty);
            OnTextChanged(_text, 0, oldText.Length, newText.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(newText, 0, oldText.Length, newText.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(EditableText));
            RequestLayout();
        }

        public void SetHint(int resid) => Hint = Resources.GetString(resid);

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        /// <summary>
        /// Only raises EditorAction and never reads Handled, while Android runs a default action,
        /// such as moving focus, when no listener handles it.
        /// </summary>
        public void OnEditorAction(int actionCode)
        {
            var args = new EditorActionEventArgs(false, (Android.Views.InputMethods.ImeAction)actionCode, null);
            EditorAction?.Invoke(this, args);
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
        }

        internal override string DumpText => Text.Length > 0 ? TransformationMethod?.GetTransformationFormatted(_text, this)?.ToString() ?? Text : Hint != null ? $"hint: {Hint}" : null;

        private static string ResourceText(string text) => Android.Content.Res.ResourceTable.UnescapeString(Device.Table.Resolve(text, out _));

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public Android.Views.InputMethods.ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }
}
