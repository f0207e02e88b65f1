namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// What a toolbar button does, which picks its icon.
    /// </summary>
    public enum TabToolbarItemKind
    {
        Default,
        Add,
        Close,
        CopyTradesWindow,
        Edit,
        EditFavorites,
        FavoritesList,
        Filter,
        FollowersList,
        Help,
        More,
        MoreOptions,
        MyOrders,
        Refresh,
        Search,
        Settings,
        SortList,
        Theme,
        Unselect
    }
}
