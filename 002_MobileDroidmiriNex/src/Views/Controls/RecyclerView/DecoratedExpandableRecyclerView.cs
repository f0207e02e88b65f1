namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System.Collections;
using Android.Content;
using Android.Util;
using Mobile.ViewModels.Instrumentation.Collections;

/// <summary>
/// A decorated list over an expandable collection: its rows are the groups and the children of
/// the expanded groups, as the collection adapter lists them.
/// </summary>
public class DecoratedExpandableRecyclerView : DecoratedRecyclerViewBase
{
    private IExpandableCollectionAdapter _expandableCollectionAdapter;

    public DecoratedExpandableRecyclerView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
    }

    public IExpandableCollectionAdapter ExpandableCollectionAdapter
    {
        get => _expandableCollectionAdapter;
        set
        {
            _expandableCollectionAdapter = value;
            ItemsSource = value as IEnumerable;
        }
    }
}
