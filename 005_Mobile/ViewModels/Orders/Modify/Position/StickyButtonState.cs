namespace Mobile.ViewModels.Orders.Modify.Position
{
    /// <summary>
    /// The sticky button of a position's modify tabs: plain until something is changed, then
    /// selected (it applies the change).
    /// </summary>
    public enum StickyButtonState
    {
        Normal,
        Selected
    }
}
