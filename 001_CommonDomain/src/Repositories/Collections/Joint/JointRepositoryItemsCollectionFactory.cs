/*
 * Container-exported single instance that builds a joint collection over the given parts. The
 * params array is kept as passed, in its order.
 */
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.Joint
{
    [Export(InstanceKind.SingleInstance, typeof(IJointRepositoryItemsCollectionFactory))]
    public class JointRepositoryItemsCollectionFactory : IJointRepositoryItemsCollectionFactory
    {
        public IRepositoryItems<T> Create<T>(params IRepositoryItems<T>[] parts)
        {
            return new JointRepositoryItemsCollection<T>(parts);
        }
    }
}
