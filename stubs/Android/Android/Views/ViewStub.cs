// Stand-in for android.view.ViewStub.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    public class ViewStub : View
    {
        public ViewStub(Context context) : this(context, null)
        {
        }

        public ViewStub(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ViewStub(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ViewStub(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Visibility = ViewStates.Gone;
            if (attrs is XmlAttributeSet xml)
            {
                LayoutResource = Android.App.Device.Table.ReferenceId(xml.Find("layout"));
                InflatedId = xml.Find("inflatedId") is string id ? Android.App.Device.Table.ReferenceId(id) : NoId;
            }
        }

        protected ViewStub(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewStub(Context context, int layoutResource) : this(context)
        {
            LayoutResource = layoutResource;
        }

        public int LayoutResource { get; set; }

        public int InflatedId { get; set; } = NoId;

        public View Inflate()
        {
            if (!(Parent is ViewGroup parent))
            {
                throw new InvalidOperationException("ViewStub must have a non-null ViewGroup viewParent");
            }

            // A zero LayoutResource is not checked here, unlike Android, which throws
            // IllegalArgumentException before inflating.
            var view = LayoutInflater.From(Context).Inflate(LayoutResource, parent, false);
            if (InflatedId != NoId)
            {
                view.Id = InflatedId;
            }

            var index = parent.IndexOfChild(this);
            parent.RemoveViewAt(index);
            parent.AddView(view, index, LayoutParameters ?? view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            return view;
        }
    }
}
