// Stand-in for androidx.constraintlayout.widget.Guideline.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    public class Guideline : View
    {
        public Guideline(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Visibility = ViewStates.Gone;
        }

        protected Guideline(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>Where the guideline sits, as a fraction of the parent's extent.</summary>
        public float GuidelinePercent { get; private set; }

        /// <summary>
        /// Only stored and followed by a relayout here; the library writes the percent into the
        /// guideline's layout params.
        /// </summary>
        public void SetGuidelinePercent(float ratio)
        {
            GuidelinePercent = ratio;
            RequestLayout();
        }
    }
}
