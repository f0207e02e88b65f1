/*
 * Single callback a listener implements to be told of invalidation.
 */
namespace Common.Domain.ValueSources
{
    public interface IInvalidatedEventListener
    {
        void OnInvalidated();
    }
}
