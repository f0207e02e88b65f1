namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A list entry that heads a group of entries which can be shown or hidden.
    /// </summary>
    public interface IExpandableGroup
    {
    }
}
