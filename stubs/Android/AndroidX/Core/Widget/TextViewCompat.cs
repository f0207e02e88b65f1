// Stand-in for androidx.core.widget.TextViewCompat.
using Android.Widget;

namespace AndroidX.Core.Widget
{
    public static class TextViewCompat
    {
        public static void SetTextAppearance(TextView textView, int resId) => textView.SetTextAppearance(resId);

        /// <summary>
        /// No auto-sizing here: only the maximum size is set, unlike the library.
        /// </summary>
        public static void SetAutoSizeTextTypeUniformWithConfiguration(TextView textView, int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit) =>
            textView.SetTextSize((Android.Util.ComplexUnitType)unit, autoSizeMaxTextSize);
    }
}
