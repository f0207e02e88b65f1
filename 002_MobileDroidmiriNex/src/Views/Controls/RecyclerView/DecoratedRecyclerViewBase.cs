namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using global::MvvmCross.Binding.Droid.BindingContext;

/// <summary>
/// A list with an optional header and footer. The item, header and footer layouts come from the
/// MvxItemTemplate, MvxHeaderTemplate and MvxFooterTemplate attributes; rows are built by the view
/// holder creators or by a template selector. Lists are vertical unless a layout manager is set.
/// </summary>
public abstract class DecoratedRecyclerViewBase : AndroidX.RecyclerView.Widget.RecyclerView
{
    private bool _isItemsSourcePending;

    protected DecoratedRecyclerViewBase(Context context, IAttributeSet attrs)
        : this(context, attrs, 0)
    {
    }

    protected DecoratedRecyclerViewBase(Context context, IAttributeSet attrs, int defStyle)
        : base(context, attrs, defStyle)
    {
        Adapter = new DecoratedRecyclerViewAdapter(null);
        if (attrs != null)
        {
            var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.DecoratedRecyclerView);
            Adapter.ItemTemplateId = typedArray.GetResourceId(Resource.Styleable.DecoratedRecyclerView_MvxItemTemplate, 0);
            Adapter.HeaderTemplateId = typedArray.GetResourceId(Resource.Styleable.DecoratedRecyclerView_MvxHeaderTemplate, 0);
            Adapter.FooterTemplateId = typedArray.GetResourceId(Resource.Styleable.DecoratedRecyclerView_MvxFooterTemplate, 0);
            typedArray.Recycle();
        }

        SetLayoutManager(new LinearLayoutManager(context));
        SetAdapter(Adapter);
        Adapter.ItemClicked += OnItemClicked;
        Adapter.MvxViewHolderBound += OnViewHolderBound;
    }

    protected DecoratedRecyclerViewBase(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Raised on the first layout after ItemsSource is set, once its rows exist.
    /// </summary>
    public event Action ItemsSourceInflated;

    public bool IsItemsSourceInflated { get; private set; }

    /// <summary>
    /// The index in ItemsSource of the row last tapped; -1 before any tap.
    /// </summary>
    public int SelectedIndex { get; private set; } = -1;

    public event EventHandler SelectedIndexChanged;

    public DecoratedRecyclerViewAdapter Adapter { get; }

    public IEnumerable ItemsSource
    {
        get => Adapter.ItemsSource;
        set
        {
            if (ReferenceEquals(Adapter.ItemsSource, value))
            {
                return;
            }

            IsItemsSourceInflated = false;
            _isItemsSourcePending = value != null;
            Adapter.ItemsSource = value;
            RequestLayout();
        }
    }

    public object HeaderDataContext
    {
        get => Adapter.HeaderDataContext;
        set => Adapter.HeaderDataContext = value;
    }

    public object FooterDataContext
    {
        get => Adapter.FooterDataContext;
        set => Adapter.FooterDataContext = value;
    }

    public bool IsHeaderVisible
    {
        get => Adapter.IsHeaderVisible;
        set => Adapter.IsHeaderVisible = value;
    }

    public bool IsFooterVisible
    {
        get => Adapter.IsFooterVisible;
        set => Adapter.IsFooterVisible = value;
    }

    public DecoratedRecyclerViewBase SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
    {
        Adapter.ViewHolderCreator = creator;
        ResetRows();
        return this;
    }

    public DecoratedRecyclerViewBase SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
    {
        Adapter.HeaderViewHolderCreator = creator;
        ResetRows();
        return this;
    }

    public DecoratedRecyclerViewBase SetFooterViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
    {
        Adapter.FooterViewHolderCreator = creator;
        ResetRows();
        return this;
    }

    public DecoratedRecyclerViewBase SetItemTemplateSelector(IExtendedTemplateSelector itemTemplateSelector)
    {
        Adapter.ItemTemplateSelector = itemTemplateSelector;
        ResetRows();
        return this;
    }

    /// <summary>
    /// Rows made before a creator or selector was set (and the recycled ones) are dropped, so
    /// every row is built anew by the current ones.
    /// </summary>
    private void ResetRows()
    {
        SetAdapter(null);
        SetAdapter(Adapter);
    }

    protected override void OnLayout(bool changed, int l, int t, int r, int b)
    {
        base.OnLayout(changed, l, t, r, b);
        if (_isItemsSourcePending)
        {
            _isItemsSourcePending = false;
            IsItemsSourceInflated = true;
            ItemsSourceInflated?.Invoke();
        }
    }

    /// <summary>
    /// The index in ItemsSource of the row bound last (the list binds rows as they scroll into
    /// view); -1 before any; LastBoundItemPositionChanged follows each change.
    /// </summary>
    public int LastBoundItemPosition { get; private set; } = -1;

    public event EventHandler LastBoundItemPositionChanged;

    private void OnViewHolderBound(MvxViewHolderBoundEventArgs e)
    {
        var viewType = e.Holder.ItemViewType;
        if (viewType == (int)DecoratedRecyclerViewType.Header || viewType == (int)DecoratedRecyclerViewType.Footer)
        {
            return;
        }

        var index = e.Position - (Adapter.HasHeader ? 1 : 0);
        if (index != LastBoundItemPosition)
        {
            LastBoundItemPosition = index;
            LastBoundItemPositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    private void OnItemClicked(int index)
    {
        SelectedIndex = index;
        SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
    }
}
