namespace Common.Domain.Repositories.Collections.Joint
{
    public interface IJointRepositoryItemsCollectionFactory
    {
        /// <summary>
        /// One view over the items of all parts, in part order; it changes with them.
        /// </summary>
        IRepositoryItems<T> Create<T>(params IRepositoryItems<T>[] parts);
    }
}
