// Stand-in for androidx.recyclerview.widget.RecyclerView: asks its adapter for the items and keeps a bound view holder
// (as a child view) for each of them, stacked along the layout manager's orientation; no recycling of off-screen rows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private readonly List<ViewHolder> _holders = new List<ViewHolder>();
        private readonly Dictionary<int, Stack<ViewHolder>> _pool = new Dictionary<int, Stack<ViewHolder>>();
        private Adapter _adapter;
        private LayoutManager _layoutManager;

        public RecyclerView(Context context) : this(context, null)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Stays ScrollStateIdle in this stub because nothing here sets it; AndroidX updates it
        /// during drags and flings.
        /// </summary>
        public int ScrollState { get; private set; }

        internal ItemTouchHelper TouchHelper { get; set; }

        public Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter == adapter)
            {
                return;
            }

            _adapter?.Detach(this);
            ClearHolders(false);
            _adapter = adapter;
            _adapter?.Attach(this);
            OnDataSetChanged();
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager?.SetRecyclerView(null);
            _layoutManager = layout;
            _layoutManager?.SetRecyclerView(this);
            RequestLayout();
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) => position >= 0 && position < _holders.Count ? _holders[position] : null;

        internal void OnDataSetChanged()
        {
            ClearHolders(true);
            for (var i = 0; i < (_adapter?.ItemCount ?? 0); i++)
            {
                InsertHolder(i);
            }
        }

        internal void OnItemRangeChanged(int positionStart, int itemCount)
        {
            for (var i = positionStart; i < positionStart + itemCount && i < _holders.Count; i++)
            {
                var holder = _holders[i];
                if (holder.ItemViewType != _adapter.GetItemViewType(i))
                {
                    RemoveHolder(i);
                    InsertHolder(i);
                }
                else
                {
                    _adapter.BindViewHolder(holder, i);
                }
            }
        }

        internal void OnItemRangeInserted(int positionStart, int itemCount)
        {
            for (var i = positionStart; i < positionStart + itemCount; i++)
            {
                InsertHolder(Math.Min(i, _holders.Count));
            }

            Renumber();
        }

        internal void OnItemRangeRemoved(int positionStart, int itemCount)
        {
            for (var i = Math.Min(positionStart + itemCount, _holders.Count) - 1; i >= positionStart; i--)
            {
                RemoveHolder(i);
            }

            Renumber();
        }

        internal void OnItemMoved(int fromPosition, int toPosition)
        {
            if (fromPosition < 0 || fromPosition >= _holders.Count || toPosition < 0 || toPosition >= _holders.Count)
            {
                return;
            }

            var holder = _holders[fromPosition];
            _holders.RemoveAt(fromPosition);
            _holders.Insert(toPosition, holder);
            RemoveView(holder.ItemView);
            AddView(holder.ItemView, toPosition);
            Renumber();
        }

        private void InsertHolder(int position)
        {
            var viewType = _adapter.GetItemViewType(position);
            var holder = _pool.TryGetValue(viewType, out var pooled) && pooled.Count > 0
                ? pooled.Pop()
                : _adapter.CreateViewHolder(this, viewType);
            _holders.Insert(position, holder);
            holder.Owner = this;
            holder.Position = position;
            _adapter.BindViewHolder(holder, position);
            AddView(holder.ItemView, position);
            if (IsAttachedToWindow)
            {
                _adapter.OnViewAttachedToWindow(holder);
            }
        }

        private void RemoveHolder(int position)
        {
            var holder = _holders[position];
            _holders.RemoveAt(position);
            if (IsAttachedToWindow)
            {
                _adapter?.OnViewDetachedFromWindow(holder);
            }

            RemoveView(holder.ItemView);
            holder.Position = NoPosition;
            holder.Owner = null;
            _adapter?.OnViewRecycled(holder);
            if (!_pool.TryGetValue(holder.ItemViewType, out var pooled))
            {
                _pool[holder.ItemViewType] = pooled = new Stack<ViewHolder>();
            }

            pooled.Push(holder);
        }

        private void ClearHolders(bool keepPool)
        {
            for (var i = _holders.Count - 1; i >= 0; i--)
            {
                RemoveHolder(i);
            }

            if (!keepPool)
            {
                _pool.Clear();
            }
        }

        private void Renumber()
        {
            for (var i = 0; i < _holders.Count; i++)
            {
                _holders[i].Position = i;
            }
        }

        internal ViewHolder HolderAt(float x, float y) =>
            _holders.FirstOrDefault(h => x >= h.ItemView.Left && x < h.ItemView.Right && y >= h.ItemView.Top && y < h.ItemView.Bottom);

        private bool Vertical => (_layoutManager as LinearLayoutManager)?.Orientation != LinearLayoutManager.Horizontal
            && (_layoutManager as StaggeredGridLayoutManager)?.Orientation != StaggeredGridLayoutManager.Horizontal;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var along = 0;
            var across = 0;
            var vertical = Vertical;
            var unspecified = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                MeasureChild(child, vertical ? widthMeasureSpec : unspecified, vertical ? unspecified : heightMeasureSpec);
                along += vertical ? child.MeasuredHeight : child.MeasuredWidth;
                across = Math.Max(across, vertical ? child.MeasuredWidth : child.MeasuredHeight);
            }

            SetMeasuredDimension(
                ResolveSize((vertical ? across : along) + PaddingLeft + PaddingRight, widthMeasureSpec),
                ResolveSize((vertical ? along : across) + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        /// <summary>
        /// Children are stacked one per row or column whatever the SpanCount, and ScrolledPosition
        /// does not shift them, unlike AndroidX's layout managers, which place grid items side by
        /// side and lay out from the scrolled position.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var offset = 0;
            var vertical = Vertical;
            foreach (var child in Children.Where(c => c.Visibility != ViewStates.Gone))
            {
                var left = PaddingLeft + (vertical ? 0 : offset);
                var top = PaddingTop + (vertical ? offset : 0);
                child.Layout(left, top, left + child.MeasuredWidth, top + child.MeasuredHeight);
                offset += vertical ? child.MeasuredHeight : child.MeasuredWidth;
            }
        }
    }
}
