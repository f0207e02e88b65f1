/*
 * Wraps any value in an IContext typed to that value.
 */
namespace Common.Domain.Context
{
    public interface IContextFactory
    {
        IContext<T> Create<T>(T value);
    }
}
