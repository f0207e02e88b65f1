/*
 * An immutable minimum and maximum pair; their order is never checked.
 */
namespace Mobile.ViewModels.Chart
{
    public readonly struct MinMax<T>
    {
        public MinMax(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; }

        public T Max { get; }
    }
}
