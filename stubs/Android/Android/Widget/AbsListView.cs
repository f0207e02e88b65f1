// Stand-in for android.widget.AbsListView.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class AbsListView : AdapterView
    {
        public AbsListView(Context context) : this(context, null)
        {
        }

        public AbsListView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public AbsListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private readonly HashSet<int> _checked = new HashSet<int>();

        public ChoiceMode ChoiceMode { get; set; }

        public IListAdapter Adapter
        {
            get => RawAdapter as IListAdapter;
            set => RawAdapter = value;
        }

        public bool IsItemChecked(int position) => _checked.Contains(position);

        public void SetItemChecked(int position, bool value)
        {
            // The position is stored even when ChoiceMode is None, unlike Android, which ignores
            // the call in that mode.
            if (ChoiceMode == ChoiceMode.Single && value)
            {
                _checked.Clear();
            }

            if (value)
            {
                _checked.Add(position);
            }
            else
            {
                _checked.Remove(position);
            }
        }

        internal override void OnItemClicked(int position)
        {
            if (ChoiceMode == ChoiceMode.Multiple)
            {
                SetItemChecked(position, !IsItemChecked(position));
            }
            else if (ChoiceMode == ChoiceMode.Single)
            {
                SetItemChecked(position, true);
            }
        }
    }
}
