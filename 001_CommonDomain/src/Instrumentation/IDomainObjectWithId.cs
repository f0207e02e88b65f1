namespace Common.Domain.Instrumentation
{
    /// <summary>
    /// A domain object with an id that identifies it among objects of its kind.
    /// </summary>
    public interface IDomainObjectWithId
    {
        long Id { get; }
    }
}
