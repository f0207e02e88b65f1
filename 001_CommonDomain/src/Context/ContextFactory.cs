/*
 * Each Create call wraps the given value in a new Context<T>, and the factory itself is a
 * single-instance export.
 */
using Core.Container.Attributes;

namespace Common.Domain.Context
{
    [Export(InstanceKind.SingleInstance, typeof(IContextFactory))]
    public class ContextFactory : IContextFactory
    {
        public IContext<T> Create<T>(T value)
        {
            return new Context<T>(value);
        }
    }
}
