// Stand-in for android.widget.ArrayAdapter: a list of items shown as text rows.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly List<T> _items;
        private readonly Context _context;

        public ArrayAdapter(Context context, int resource) : this(context, resource, new List<T>())
        {
        }

        /// <summary>
        /// The resource argument is ignored and rows are always plain TextViews made in GetView,
        /// while Android inflates that layout resource for each row.
        /// </summary>
        public ArrayAdapter(Context context, int resource, IList<T> objects)
        {
            _context = context;
            _items = new List<T>(objects);
        }

        public override int Count => _items.Count;

        public void Add(T item)
        {
            _items.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            _items.Clear();
            NotifyDataSetChanged();
        }

        public override Java.Lang.Object GetItem(int position) => _items[position]?.ToString();

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as TextView ?? new TextView(parent?.Context ?? _context);
            view.Text = _items[position]?.ToString();
            return view;
        }
    }
}
