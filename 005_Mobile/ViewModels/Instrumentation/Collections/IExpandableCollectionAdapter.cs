namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// Groups and their entries flattened into one list for a list view; the entries of a
    /// collapsed group are left out.
    /// </summary>
    public interface IExpandableCollectionAdapter
    {
    }
}
