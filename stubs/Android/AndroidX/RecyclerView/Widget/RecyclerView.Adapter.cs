// Stand-in for androidx.recyclerview.widget.RecyclerView.Adapter: data change notices go to the attached recycler views.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<RecyclerView> _recyclerViews = new List<RecyclerView>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            /// <summary>Any data change notice, for hosts other than a recycler view (ViewPager2).</summary>
            internal event Action Changed;

            /// <summary>
            /// Can be changed while attached here; AndroidX throws IllegalStateException once the
            /// adapter has registered observers.
            /// </summary>
            public bool HasStableIds { get; set; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => NoPosition;

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType);
                holder.ItemViewType = viewType;
                return holder;
            }

            public void BindViewHolder(ViewHolder holder, int position)
            {
                holder.Position = position;
                if (HasStableIds)
                {
                    holder.ItemId = GetItemId(position);
                }

                OnBindViewHolder(holder, position, new List<Java.Lang.Object>());
            }

            public void NotifyDataSetChanged() => ForEach(rv => rv.OnDataSetChanged());

            public void NotifyItemChanged(int position) => NotifyItemRangeChanged(position, 1);

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => ForEach(rv => rv.OnItemRangeChanged(positionStart, itemCount));

            public void NotifyItemInserted(int position) => NotifyItemRangeInserted(position, 1);

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => ForEach(rv => rv.OnItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => NotifyItemRangeRemoved(position, 1);

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => ForEach(rv => rv.OnItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => ForEach(rv => rv.OnItemMoved(fromPosition, toPosition));

            internal void Attach(RecyclerView recyclerView)
            {
                _recyclerViews.Add(recyclerView);
                OnAttachedToRecyclerView(recyclerView);
            }

            internal void Detach(RecyclerView recyclerView)
            {
                _recyclerViews.Remove(recyclerView);
                OnDetachedFromRecyclerView(recyclerView);
            }

            private void ForEach(Action<RecyclerView> action)
            {
                foreach (var recyclerView in _recyclerViews.ToArray())
                {
                    action(recyclerView);
                }

                Changed?.Invoke();
            }
        }
    }
}
