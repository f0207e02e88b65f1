// Stand-in for android.widget.AdapterView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : this(context, null)
        {
        }

        public AdapterView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private IAdapter _adapter;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public IAdapter RawAdapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old)
                {
                    old.DataSetChanged -= Populate;
                }

                _adapter = value;
                if (_adapter is BaseAdapter adapter)
                {
                    adapter.DataSetChanged += Populate;
                }

                Populate();
            }
        }

        public int Count => _adapter?.Count ?? 0;

        public int GetPositionForView(View view)
        {
            for (var child = view; child != null; child = child.Parent as View)
            {
                if (child.Parent == this)
                {
                    return IndexOfChild(child);
                }
            }

            return -1;
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            OnItemClicked(position);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        internal virtual void OnItemClicked(int position)
        {
        }

        private void Populate()
        {
            RemoveAllViews();
            for (var i = 0; i < Count; i++)
            {
                var position = i;
                // A view is built for every item at once, always with a null convertView, and all
                // are rebuilt on each data change, whereas Android list views make only the
                // visible rows and recycle them.
                var child = _adapter.GetView(position, null, this);
                child.ItemClickHandler = () => PerformItemClick(child, position, _adapter.GetItemId(position));
                AddView(child);
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }
}
