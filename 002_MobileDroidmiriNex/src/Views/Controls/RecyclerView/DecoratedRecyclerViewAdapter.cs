/*
 * Maps adapter positions to rows. Position 0 is the header when HasHeader, the last position is
 * the footer when HasFooter, and every other position minus HeaderOffset indexes ItemsSource.
 * Header and footer bind to their own data contexts, and items bind to the element at their index.
 * Changes of an observable ItemsSource become range notifications shifted by the header, and each
 * one also raises DataSetChanged. Every row gets a fresh binding context that shares the parent's
 * layout inflater holder.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using global::MvvmCross.Binding.Droid.BindingContext;
using Object = Java.Lang.Object;

/// <summary>
/// Adapter of a decorated list: an optional header row, the items of ItemsSource, and an optional
/// footer row. A header or footer exists when its layout is set and it is visible. Rows are built by the template
/// selector when there is one, otherwise by the item layout and view holder creator.
/// </summary>
public class DecoratedRecyclerViewAdapter : RecyclerView.Adapter, IMvxRecyclerAdapterBindableHolder
{
    /// <summary>
    /// Only its layout inflater holder is used, for each row's binding context; it may be null.
    /// </summary>
    private readonly IMvxAndroidBindingContext _bindingContext;
    private IEnumerable _itemsSource;
    private object _headerDataContext;
    private object _footerDataContext;

    public DecoratedRecyclerViewAdapter(IMvxAndroidBindingContext bindingContext)
    {
        _bindingContext = bindingContext;
    }

    /// <summary>
    /// Raised after each row is bound, with its position, data context and holder.
    /// </summary>
    public event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;

    /// <summary>
    /// Raised after every change that ItemsSource causes, following the adapter's own notification.
    /// </summary>
    public event Action DataSetChanged;

    /// <summary>
    /// Raised with the item's index in ItemsSource when a clickable row is tapped.
    /// </summary>
    public event Action<int> ItemClicked;

    public int ItemTemplateId { get; set; }
    public int HeaderTemplateId { get; set; }
    public int FooterTemplateId { get; set; }

    public IExtendedTemplateSelector ItemTemplateSelector { get; set; }
    public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> ViewHolderCreator { get; set; }
    public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> HeaderViewHolderCreator { get; set; }
    public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> FooterViewHolderCreator { get; set; }

    /// <summary>
    /// Both default to visible, so a header or footer appears as soon as its template id is set.
    /// </summary>
    private bool _isHeaderVisible = true;
    private bool _isFooterVisible = true;

    public bool IsHeaderVisible
    {
        get => _isHeaderVisible;
        set
        {
            // Only a real change notifies, because adding or removing the header shifts every
            // position.
            if (_isHeaderVisible != value)
            {
                _isHeaderVisible = value;
                NotifyDataSetChanged();
            }
        }
    }

    public bool IsFooterVisible
    {
        get => _isFooterVisible;
        set
        {
            if (_isFooterVisible != value)
            {
                _isFooterVisible = value;
                NotifyDataSetChanged();
            }
        }
    }

    public bool HasHeader => HeaderTemplateId != 0 && _isHeaderVisible;
    public bool HasFooter => FooterTemplateId != 0 && _isFooterVisible;

    public IEnumerable ItemsSource
    {
        get => _itemsSource;
        set
        {
            // Setting the same instance again neither resubscribes nor reloads.
            if (ReferenceEquals(_itemsSource, value))
            {
                return;
            }

            // The old collection is unsubscribed first so its changes stop reaching this adapter.
            if (_itemsSource is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnCollectionChanged;
            }

            _itemsSource = value;
            if (_itemsSource is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnCollectionChanged;
            }

            NotifyAndRaiseDataSetChanged();
        }
    }

    public object HeaderDataContext
    {
        get => _headerDataContext;
        set
        {
            _headerDataContext = value;
            // The header is always at position 0.
            if (HasHeader)
            {
                NotifyItemChanged(0);
            }
        }
    }

    public object FooterDataContext
    {
        get => _footerDataContext;
        set
        {
            _footerDataContext = value;
            if (HasFooter)
            {
                // When a footer exists, ItemCount − 1 is its position.
                NotifyItemChanged(ItemCount - 1);
            }
        }
    }

    public int ItemsCount
    {
        get
        {
            // Collections give their count directly. Other sequences are enumerated in full on
            // every call, and ItemCount calls this on each access.
            if (_itemsSource is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            if (_itemsSource != null)
            {
                foreach (var _ in _itemsSource)
                {
                    count++;
                }
            }

            return count;
        }
    }

    private int HeaderOffset => HasHeader ? 1 : 0;

    public override int ItemCount => ItemsCount + HeaderOffset + (HasFooter ? 1 : 0);

    public object GetItem(int position)
    {
        // For example, with a header, position 3 is item 2.
        var index = position - HeaderOffset;
        // Lists are indexed directly. Other sequences are walked until the index is reached, and
        // null is returned if it lies past the end.
        if (_itemsSource is IList list)
        {
            return list[index];
        }

        var current = 0;
        foreach (var item in _itemsSource)
        {
            if (current++ == index)
            {
                return item;
            }
        }

        return null;
    }

    public override int GetItemViewType(int position)
    {
        if (HasHeader && position == 0)
        {
            return (int)DecoratedRecyclerViewType.Header;
        }

        if (HasFooter && position == ItemCount - 1)
        {
            return (int)DecoratedRecyclerViewType.Footer;
        }

        // Without a selector every item uses the Item type. OnCreateViewHolder and GetDataContext
        // match the Header and Footer values, so a selector returning either gets header or footer
        // handling.
        return ItemTemplateSelector?.GetItemViewType(GetItem(position)) ?? (int)DecoratedRecyclerViewType.Item;
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var (layoutId, creator) = GetTemplate(viewType);
        // Each row has its own binding context and shares only the inflater holder.
        var itemBindingContext = new MvxAndroidBindingContext(_bindingContext?.LayoutInflaterHolder);
        var view = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
        // Without a creator, a plain MvxRecyclerViewHolder is used.
        var holder = creator != null ? creator(view, itemBindingContext) : new MvxRecyclerViewHolder(view, itemBindingContext);
        if (viewType != (int)DecoratedRecyclerViewType.Header && viewType != (int)DecoratedRecyclerViewType.Footer)
        {
            // Item rows are clickable unless the selector says otherwise for that view type.
            // Header and footer rows never raise ItemClicked.
            holder.IsClickable = ItemTemplateSelector?.IsClickable(viewType) ?? true;
            // HeaderOffset is read at click time and subtracted, so listeners receive the index in
            // ItemsSource under the current header state.
            holder.ItemSelected += position => ItemClicked?.Invoke(position - HeaderOffset);
        }

        return holder;
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        // The holder's own view type decides whether it gets the header, footer or item data
        // context.
        var dataContext = GetDataContext(holder.ItemViewType, position);
        ((IMvxRecyclerViewHolder)holder).DataContext = dataContext;
        MvxViewHolderBound?.Invoke(new MvxViewHolderBoundEventArgs(position, dataContext, holder));
    }

    /// <summary>
    /// Attach, detach and recycle are forwarded only to MvvmCross holders; other holders get just
    /// the base behaviour.
    /// </summary>
    public override void OnViewAttachedToWindow(Object holder)
    {
        base.OnViewAttachedToWindow(holder);
        (holder as IMvxRecyclerViewHolder)?.OnAttachedToWindow();
    }

    public override void OnViewDetachedFromWindow(Object holder)
    {
        (holder as IMvxRecyclerViewHolder)?.OnDetachedFromWindow();
        base.OnViewDetachedFromWindow(holder);
    }

    public override void OnViewRecycled(Object holder)
    {
        (holder as IMvxRecyclerViewHolder)?.OnViewRecycled();
        base.OnViewRecycled(holder);
    }

    private object GetDataContext(int viewType, int position)
    {
        switch (viewType)
        {
            case (int)DecoratedRecyclerViewType.Header:
                return _headerDataContext;
            case (int)DecoratedRecyclerViewType.Footer:
                return _footerDataContext;
            default:
                return GetItem(position);
        }
    }

    private (int LayoutId, Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> Creator) GetTemplate(int viewType)
    {
        switch (viewType)
        {
            case (int)DecoratedRecyclerViewType.Header:
                return (HeaderTemplateId, HeaderViewHolderCreator);
            case (int)DecoratedRecyclerViewType.Footer:
                return (FooterTemplateId, FooterViewHolderCreator);
            default:
                return ItemTemplateSelector != null
                    ? (ItemTemplateSelector.GetItemLayoutId(viewType), ItemTemplateSelector.GetViewHolderCreator(viewType))
                    : (ItemTemplateId, ViewHolderCreator);
        }
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Collection indices are item indices, and adding the header offset turns them into
        // adapter positions. For example, with a header, inserting 2 items at index 0 notifies
        // positions 1 and 2.
        var offset = HeaderOffset;
        switch (e.Action)
        {
            // A negative index means the collection gave no position, and such changes fall
            // through to the full reload.
            case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                NotifyItemRangeInserted(e.NewStartingIndex + offset, e.NewItems.Count);
                break;
            case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                NotifyItemRangeRemoved(e.OldStartingIndex + offset, e.OldItems.Count);
                break;
            case NotifyCollectionChangedAction.Replace when e.NewStartingIndex >= 0:
                NotifyItemRangeChanged(e.NewStartingIndex + offset, e.NewItems.Count);
                break;
            // Only single-item moves become NotifyItemMoved. Multi-item moves and Reset reload
            // everything.
            case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0 && e.NewItems.Count == 1:
                NotifyItemMoved(e.OldStartingIndex + offset, e.NewStartingIndex + offset);
                break;
            default:
                NotifyDataSetChanged();
                break;
        }

        // Raised after every collection change, whichever branch ran.
        DataSetChanged?.Invoke();
    }

    private void NotifyAndRaiseDataSetChanged()
    {
        NotifyDataSetChanged();
        DataSetChanged?.Invoke();
    }
}
