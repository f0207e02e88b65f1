namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A group heading whose entries are of type <typeparamref name="T"/>.
    /// </summary>
    public interface IExpandableGroup<out T> : IExpandableGroup
    {
    }
}
