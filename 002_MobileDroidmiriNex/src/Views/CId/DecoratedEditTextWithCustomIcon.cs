/*
 * Adds a tinted icon to the start of the inner EditText of a DecoratedEditText. GetAttributes
 * appends two custom attributes, iconResource and changeIconColorOnFocus, to the base list, and
 * FillAttributes reads them into fields. When the view is attached, the icon is tinted with the
 * unfocused color. On each focus change, if the flag is set, it is re-tinted with the focused or
 * unfocused color. Subclasses can override UpdateIconState(Color) and GetIconDrawable to change
 * how the icon is colored or wrapped.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using Mobile.Droid;
using Mobile.Droid.miriNex.Views.Controls;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("mirinex.DecoratedEditTextWithCustomIcon")]
    public class DecoratedEditTextWithCustomIcon : DecoratedEditText
    {
        /// <summary>
        /// Set only by the public constructor. It is null after the JNI handle constructor, so
        /// GetIconDrawable falls back to the view's own Context.
        /// </summary>
        private readonly Context _context;

        /// <summary>
        /// Length of the base attribute list, recorded each time GetAttributes runs.
        /// </summary>
        private int _baseAttributesCount;
        /// <summary>
        /// Defaults to true when the attribute is absent from the XML.
        /// </summary>
        private bool _changeIconColorOnFocus;
        /// <summary>
        /// Stays 0 when no iconResource attribute is given.
        /// </summary>
        private int _iconResourceId;

        protected DecoratedEditTextWithCustomIcon(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DecoratedEditTextWithCustomIcon(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
        }

        protected override int TextStartPaddingIndex => 6;

        protected override int TextTopPaddingIndex => 7;

        protected override int TextEndPaddingIndex => 4;

        protected override int TextBottomPaddingIndex => 3;

        protected override int TextSizeIndex => 5;

        protected override int AutoCapitalizeSentencesIndex => 0;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Always starts with the unfocused color, whether or not focus tinting is enabled.
            UpdateIconState(false);
        }

        /// <summary>
        /// Replaces the base focus handling entirely. When the flag is false, the icon keeps the
        /// color it was given on attach.
        /// </summary>
        protected override void OnFocusChange(object sender, FocusChangeEventArgs eventArgs)
        {
            if (_changeIconColorOnFocus)
            {
                UpdateIconState(eventArgs.HasFocus);
            }
        }

        /// <summary>
        /// Loads a fresh drawable on every call, tints it, and places it at the left. The 32 px gap
        /// between icon and text is applied each time.
        /// </summary>
        protected virtual void UpdateIconState(Color iconColor)
        {
            var iconDrawable = GetIconDrawable();
            SetColor(iconDrawable, iconColor);
            SetLeftDrawable(iconDrawable);
            EditText.CompoundDrawablePadding = 32;
        }

        protected virtual Drawable GetIconDrawable()
        {
            return ContextCompat.GetDrawable(_context ?? Context, _iconResourceId);
        }

        protected void SetLeftDrawable(Drawable drawable)
        {
            // Compound drawables come back as left, top, right, bottom. Only the left slot is
            // replaced, so a right icon added by a subclass survives.
            var drawables = EditText.GetCompoundDrawables();
            EditText.SetCompoundDrawablesWithIntrinsicBounds(drawable, drawables[1], drawables[2], drawables[3]);
        }

        private void UpdateIconState(bool hasFocus)
        {
            var focusedColor = global::Mobile.Droid.miriNex.Extensions.ColorExtensions.ColorFromResourceId(Resource.Color.text_input_active);
            var unfocusedColor = global::Mobile.Droid.miriNex.Extensions.ColorExtensions.ColorFromResourceId(Resource.Color.primary_dark_grey);
            // Focused uses text_input_active and unfocused uses primary_dark_grey.
            UpdateIconState(hasFocus ? focusedColor : unfocusedColor);
        }

        private static void SetColor(Drawable drawable, Color color)
        {
            // SrcIn keeps the icon's alpha shape but paints every visible pixel with the given
            // color.
            drawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }

        protected override int[] GetAttributes()
        {
            var baseAttributes = base.GetAttributes();
            _baseAttributesCount = baseAttributes.Length;

            var coreAttributes = baseAttributes.ToList();

            coreAttributes.Add(Resource.Attribute.iconResource);
            coreAttributes.Add(Resource.Attribute.changeIconColorOnFocus);

            return coreAttributes.ToArray();
        }

        protected override void FillAttributes(TypedArray attributes)
        {
            base.FillAttributes(attributes);
            _iconResourceId = attributes.GetResourceId(2, 0);
            _changeIconColorOnFocus = attributes.GetBoolean(1, true);
        }
    }
}
