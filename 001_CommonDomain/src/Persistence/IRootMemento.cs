namespace Common.Domain.Persistence
{
    /// <summary>
    /// A memento saved on its own, not only inside another one.
    /// </summary>
    public interface IRootMemento
    {
    }
}
