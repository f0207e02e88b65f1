// Stand-in for androidx.constraintlayout.widget.Group: its visibility is applied to the views it references.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    /// <summary>
    /// Copies its visibility to referenced views in the same parent when it is set and on attach;
    /// the library's Group also passes on elevation.
    /// </summary>
    public class Group : ConstraintHelper
    {
        public Group(Context context) : this(context, null)
        {
        }

        public Group(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected Group(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                base.Visibility = value;
                ApplyVisibility();
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            ApplyVisibility();
        }

        private void ApplyVisibility()
        {
            if (Parent is not ViewGroup parent)
            {
                return;
            }

            foreach (var id in GetReferencedIds())
            {
                var view = parent.FindViewById(id);
                if (view != null && view != this)
                {
                    view.Visibility = base.Visibility;
                }
            }
        }
    }
}
