// Stand-in for androidx.constraintlayout.widget.ConstraintHelper: the ids named in app:constraint_referenced_ids.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    /// <summary>
    /// Ids come only from the XML attribute at construction, and names missing from the resource
    /// table are dropped; unlike the library, nothing here can set them later.
    /// </summary>
    public abstract class ConstraintHelper : View
    {
        private int[] _referencedIds = new int[0];

        protected ConstraintHelper(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var names = (attrs as XmlAttributeSet)?.Find("constraint_referenced_ids");
            if (names != null)
            {
                _referencedIds = names.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Select(name => Device.Table?.IdOf("id", name) ?? 0).Where(id => id != 0).ToArray();
            }
        }

        protected ConstraintHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int[] GetReferencedIds() => _referencedIds.ToArray();
    }
}
