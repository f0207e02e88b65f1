/*
 * Shows the inherited start icon untinted, wrapped in an InsetDrawable with 16.ToPixels() of inset
 * on the left and right sides. The base class still calls UpdateIconState on attach and on focus
 * changes, but this override drops the color. The icon therefore never changes with focus.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("mirinex.SolsatoLoginDecoratedEditText")]
    public class SolsatoLoginDecoratedEditText : DecoratedEditTextWithCustomIcon
    {
        protected SolsatoLoginDecoratedEditText(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SolsatoLoginDecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Ignores iconColor and does not set CompoundDrawablePadding; it only swaps in the inset
        /// icon.
        /// </summary>
        protected override void UpdateIconState(Android.Graphics.Color iconColor)
        {
            var iconDrawable = GetIconDrawable();
            SetLeftDrawable(iconDrawable);
        }

        protected override Drawable GetIconDrawable()
        {
            var iconDrawable = base.GetIconDrawable();
            int verticalPadding = 16.ToPixels().ToInt();
            // The value is applied as left and right inset, with top and bottom at 0.
            return new InsetDrawable(iconDrawable, verticalPadding, 0, verticalPadding, 0);
        }
    }
}
