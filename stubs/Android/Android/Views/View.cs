// Stand-in for android.view.View: a node of the view tree keeping its state as values; input calls fire its listeners.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private readonly List<IOnAttachStateChangeListener> _attachListeners = new List<IOnAttachStateChangeListener>();
        private Dictionary<int, Java.Lang.Object> _keyedTags;
        private IOnClickListener _clickListener;
        private IOnTouchListener _touchListener;
        private ViewStates _visibility;
        private bool _enabled = true;
        private bool _clickable;
        private bool _selected;
        private ViewPropertyAnimator _animator;

        public View(Context context) : this(context, null)
        {
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            if (attrs is XmlAttributeSet xml)
            {
                ApplyAttributes(xml);
            }
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Context = Device.CurrentContext;
        }

        public event EventHandler Click;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;

        public Context Context { get; }

        public Resources Resources => Context?.Resources ?? Device.Resources;

        public virtual int Id { get; set; } = NoId;

        public virtual Java.Lang.Object Tag { get; set; }

        public IViewParent Parent { get; internal set; }

        /// <summary>
        /// All views share one observer here; on Android each window has its own, and a view that
        /// is not attached keeps a separate one until it attaches.
        /// </summary>
        public ViewTreeObserver ViewTreeObserver => ViewTreeObserver.Instance;

        public View RootView => Parent is View parent ? parent.RootView : this;

        public Handler Handler => IsAttachedToWindow ? Device.MainHandler : null;

        public bool IsAttachedToWindow { get; private set; }

        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null ? IsAttachedToWindow : Parent is View parent && parent.IsShown);

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    DispatchVisibilityChanged(this, value);
                    RequestLayout();
                }
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        public virtual bool Selected
        {
            get => _selected;
            set => _selected = value;
        }

        public bool Activated { get; set; }

        public bool Clickable
        {
            // Here a view counts as clickable whenever any click handler is set, so setting
            // Clickable to false does not stop it. On Android, setting a click listener sets the
            // clickable flag once, and clearing that flag afterwards does stop the view from being
            // clickable.
            get => _clickable || _clickListener != null || Click != null || ItemClickHandler != null;
            set => _clickable = value;
        }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool IsFocused { get; private set; }

        /// <summary>
        /// Unlike Android, this is false when the focused view is a descendant rather than this
        /// view itself.
        /// </summary>
        public bool HasFocus => IsFocused;

        public float Alpha { get; set; } = 1f;

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float ScaleX { get; set; } = 1f;

        public float ScaleY { get; set; } = 1f;

        public float Rotation { get; set; }

        public float X
        {
            get => Left + TranslationX;
            set => TranslationX = value - Left;
        }

        public float Y
        {
            get => Top + TranslationY;
            set => TranslationY = value - Top;
        }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MinimumWidth { get; set; }

        public int MinimumHeight { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        /// <summary>
        /// Start and end always map to left and right here, whatever LayoutDirection holds; Android
        /// swaps them in a right-to-left layout.
        /// </summary>
        public int PaddingStart => PaddingLeft;

        public int PaddingEnd => PaddingRight;

        public int ScrollX { get; private set; }

        public int ScrollY { get; private set; }

        internal bool IsWindowRoot { get; set; }

        public Android.Graphics.Drawables.Drawable Background { get; set; }

        public int BackgroundResourceId { get; private set; }

        public Animations.Animation Animation { get; private set; }

        public TouchDelegate TouchDelegate { get; set; }

        public LayoutDirection LayoutDirection { get; set; }

        public float RotationX { get; set; }

        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }

        public virtual bool SaveEnabled { get; set; } = true;

        public TextDirection TextDirection { get; set; }

        public bool SaveFromParentEnabled { get; set; } = true;

        public OS.IBinder WindowToken => IsAttachedToWindow ? WindowTokenBinder.Instance : null;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
            RequestLayout();
        }

        public void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

        public void SetOnClickListener(IOnClickListener listener) => _clickListener = listener;

        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        public void AddOnAttachStateChangeListener(IOnAttachStateChangeListener listener) => _attachListeners.Add(listener);

        internal Action ItemClickHandler { get; set; }

        public virtual bool PerformClick()
        {
            ItemClickHandler?.Invoke();
            var handled = _clickListener != null || Click != null || ItemClickHandler != null;
            _clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return handled;
        }

        public virtual bool PerformLongClick()
        {
            if (LongClick == null)
            {
                return false;
            }

            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled && _touchListener != null && _touchListener.OnTouch(this, e))
            {
                return true;
            }

            if (Enabled && Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }

            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (TouchDelegate != null && TouchDelegate.OnTouchEvent(e))
            {
                return true;
            }

            if (!Clickable)
            {
                return false;
            }

            // Any Up on an enabled clickable view clicks at once here. Android clicks only after a
            // press that was not a long press and that is lifted inside the view, and it posts the
            // click rather than running it.
            if (Enabled && e.Action == MotionEventActions.Up)
            {
                PerformClick();
            }

            return true;
        }

        public View FocusSearch(FocusSearchDirection direction)
        {
            var all = new List<View>();
            Collect(RootView, all);
            var focusable = all.FindAll(v => (v.Focusable || v.FocusableInTouchMode || v is Android.Widget.EditText) && v.IsShown && v.Enabled);
            var index = focusable.IndexOf(this);
            // Android picks the next view by its position on screen; here it is simply the
            // neighbour in tree order, with Up and Left treated as Backward and the other
            // directions as Forward.
            var next = direction == FocusSearchDirection.Backward || direction == FocusSearchDirection.Up || direction == FocusSearchDirection.Left ? index - 1 : index + 1;
            return next >= 0 && next < focusable.Count ? focusable[next] : null;

            static void Collect(View view, List<View> into)
            {
                into.Add(view);
                if (view is ViewGroup group)
                {
                    foreach (var child in group.Children)
                    {
                        Collect(child, into);
                    }
                }
            }
        }

        /// <summary>The focused view in this view's subtree, or null.</summary>
        public View FindFocus()
        {
            if (IsFocused)
            {
                return this;
            }

            if (this is ViewGroup group)
            {
                foreach (var child in group.Children)
                {
                    var focused = child.FindFocus();
                    if (focused != null)
                    {
                        return focused;
                    }
                }
            }

            return null;
        }

        public bool RequestFocus()
        {
            // Unlike Android, this does not refuse a view that is hidden, and in touch mode it
            // does not require FocusableInTouchMode.
            if (!Focusable && !FocusableInTouchMode && !(this is Android.Widget.EditText))
            {
                return false;
            }

            Device.Focus(this);
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused)
            {
                Device.Focus(null);
            }
        }

        internal void SetFocused(bool focused)
        {
            if (IsFocused == focused)
            {
                return;
            }

            IsFocused = focused;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(focused));
        }

        public bool Post(Action action) => Device.MainHandler.Post(action);

        public bool PostDelayed(Action action, long delayMillis) => Device.MainHandler.PostDelayed(action, delayMillis);

        public bool RemoveCallbacks(Action action)
        {
            Device.MainHandler.RemoveCallbacks(action);
            return true;
        }

        /// <summary>Asks for the view to be drawn again in the device's next draw pass.</summary>
        public virtual void Invalidate()
        {
            IsDirty = true;
            if (IsAttachedToWindow)
            {
                Device.ScheduleDraw();
            }
        }

        public virtual void RequestLayout()
        {
            if (Parent is View parent)
            {
                parent.RequestLayout();
            }
            else if (Parent == null && IsWindowRoot)
            {
                Device.ScheduleTraversal();
            }
        }

        public void ScrollTo(int x, int y)
        {
            // Unlike Android, this does not call a scroll-changed callback or redraw the view.
            ScrollX = x;
            ScrollY = y;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id)
            where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id != NoId && Id == id ? this : null;

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        internal virtual void DispatchVisibilityChanged(View changedView, ViewStates visibility) => OnVisibilityChanged(changedView, visibility);

        internal virtual void DispatchAttachedToWindow()
        {
            IsAttachedToWindow = true;
            OnAttachedToWindow();
            foreach (var listener in _attachListeners.ToArray())
            {
                listener.OnViewAttachedToWindow(this);
            }

        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (IsFocused)
            {
                Device.Focus(null);
            }

            OnDetachedFromWindow();
            IsAttachedToWindow = false;
            foreach (var listener in _attachListeners.ToArray())
            {
                listener.OnViewDetachedFromWindow(this);
            }

            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
        }

        /// <summary>The text the device's screen dump shows for this view.</summary>
        internal virtual string DumpText => null;

        private void ApplyAttributes(XmlAttributeSet attrs)
        {
            var table = Device.Table;
            var id = attrs.Find("id");
            if (id != null)
            {
                Id = table.ReferenceId(id);
            }

            switch (attrs.Find("visibility"))
            {
                case "gone": _visibility = ViewStates.Gone; break;
                case "invisible": _visibility = ViewStates.Invisible; break;
            }

            _enabled = attrs.Find("enabled") != "false";
            _clickable = attrs.Find("clickable") == "true";
            Focusable = attrs.Find("focusable") == "true";
            if (attrs.Find("tag") is string tag)
            {
                Tag = table.Resolve(tag, out _);
            }

            if (float.TryParse(table.Resolve(attrs.Find("alpha"), out _), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var alpha))
            {
                Alpha = alpha;
            }

            var all = Dimension(attrs.Find("padding"), 0);
            var horizontal = Dimension(attrs.Find("paddingHorizontal"), all);
            var vertical = Dimension(attrs.Find("paddingVertical"), all);
            PaddingLeft = Dimension(attrs.Find("paddingStart") ?? attrs.Find("paddingLeft"), horizontal);
            PaddingRight = Dimension(attrs.Find("paddingEnd") ?? attrs.Find("paddingRight"), horizontal);
            PaddingTop = Dimension(attrs.Find("paddingTop"), vertical);
            PaddingBottom = Dimension(attrs.Find("paddingBottom"), vertical);
        }

        internal static int Dimension(string text, int defaultValue) =>
            text != null && ResourceTable.TryParseDimension(Device.Table.Resolve(text, out _), Device.Resources.DisplayMetrics, out var value) ? (int)value : defaultValue;
    }
}
