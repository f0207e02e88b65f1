/*
 * Provides TextView helpers for applying a text appearance across API levels and for turning a
 * touch position into a character offset.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using TextView = Android.Widget.TextView;

#nullable enable

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextViewExtensions
    {
        public static void SetTextAppearanceCompat(this TextView textView, Context context, int resId)
        {
            // SetTextAppearance(int) exists only from API 23 onward, so older devices need the
            // overload that takes a context.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                textView.SetTextAppearance(context, resId);
            }
            else
            {
                textView.SetTextAppearance(resId);
            }
        }

        /// <summary>
        /// Returns the character offset where a touch gesture (i.e. press within textview bounds) took place
        /// </summary>
        public static int GetOffset(this TextView textView, MotionEvent? motionEvent)
        {
            if (motionEvent == null || textView == null)
                return 0;

            checked
            {
                // Touch coordinates are moved into layout space by removing the total padding and
                // adding the scroll. For example, x 120 with left padding 20 and no scroll gives
                // 100.
                int x = (int)motionEvent.GetX() - textView.TotalPaddingLeft + textView.ScrollX;
                int y = (int)motionEvent.GetY() - textView.TotalPaddingTop + textView.ScrollY;

                int line = textView.Layout.GetLineForVertical(y);
                int offset = textView.Layout.GetOffsetForHorizontal(line, x);

                return offset;
            }
        }
    }
}
