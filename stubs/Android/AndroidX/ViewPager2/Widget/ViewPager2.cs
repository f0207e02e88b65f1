// Stand-in for androidx.viewpager2.widget.ViewPager2: shows the adapter's current page as its only child and tells
// its page change callbacks when the current page changes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using RecyclerViewAdapter = AndroidX.RecyclerView.Widget.RecyclerView.Adapter;
using ViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

namespace AndroidX.ViewPager2.Widget
{
    public class ViewPager2 : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;
        public const int OffscreenPageLimitDefault = -1;

        private readonly List<OnPageChangeCallback> _callbacks = new List<OnPageChangeCallback>();
        private RecyclerViewAdapter _adapter;
        private ViewHolder _page;
        private int _currentItem;

        public ViewPager2(Context context) : base(context)
        {
        }

        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewPager2(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RecyclerViewAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter == value)
                {
                    return;
                }

                if (_adapter != null)
                {
                    _adapter.Changed -= OnDataChanged;
                }

                ShowPage(null);
                _adapter = value;
                if (_adapter != null)
                {
                    _adapter.Changed += OnDataChanged;
                }

                _currentItem = 0;
                OnDataChanged();
            }
        }

        public int CurrentItem => _currentItem;

        /// <summary>
        /// Stored only: this stub holds just the current page, while AndroidX keeps this many pages
        /// laid out on each side.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = OffscreenPageLimitDefault;

        /// <summary>
        /// Stored only: there is no swiping here, whereas AndroidX lets users swipe between pages
        /// when this is true.
        /// </summary>
        public bool UserInputEnabled { get; set; } = true;

        public int Orientation { get; set; }

        public int ScrollState { get; private set; }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            var count = _adapter?.ItemCount ?? 0;
            if (count == 0)
            {
                return;
            }

            item = Math.Max(0, Math.Min(item, count - 1));
            if (item == _currentItem && _page != null)
            {
                return;
            }

            _currentItem = item;
            ShowCurrent();
            // Goes straight to Settling and, after one OnPageScrolled with zero offset, back to
            // Idle; AndroidX animates with many OnPageScrolled calls.
            if (smoothScroll)
            {
                SetScrollState(ScrollStateSettling);
            }

            foreach (var callback in _callbacks.ToArray())
            {
                callback.OnPageSelected(item);
                callback.OnPageScrolled(item, 0f, 0);
            }

            SetScrollState(ScrollStateIdle);
        }

        private void SetScrollState(int state)
        {
            if (ScrollState == state)
            {
                return;
            }

            ScrollState = state;
            foreach (var callback in _callbacks.ToArray())
            {
                callback.OnPageScrollStateChanged(state);
            }
        }

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Add(callback);

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Remove(callback);

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (_page == null)
            {
                ShowCurrent();
            }
        }

        private void OnDataChanged()
        {
            var count = _adapter?.ItemCount ?? 0;
            if (count == 0)
            {
                ShowPage(null);
                return;
            }

            _currentItem = Math.Min(_currentItem, count - 1);
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            if (_adapter == null || _adapter.ItemCount == 0)
            {
                return;
            }

            var viewType = _adapter.GetItemViewType(_currentItem);
            var holder = _page != null && _page.ItemViewType == viewType ? _page : _adapter.CreateViewHolder(this, viewType);
            ShowPage(holder);
            _adapter.BindViewHolder(holder, _currentItem);
        }

        private void ShowPage(ViewHolder holder)
        {
            if (_page == holder)
            {
                return;
            }

            if (_page != null)
            {
                _adapter?.OnViewDetachedFromWindow(_page);
                RemoveView(_page.ItemView);
                _adapter?.OnViewRecycled(_page);
            }

            _page = holder;
            if (holder != null)
            {
                AddView(holder.ItemView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
                _adapter.OnViewAttachedToWindow(holder);
            }
        }

        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            public virtual void OnPageSelected(int position)
            {
            }

            public virtual void OnPageScrollStateChanged(int state)
            {
            }
        }
    }
}
