// Stand-in for MvvmCross: combines two typed source values into one target value.
using System.Collections.Generic;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Combiners
{
    public abstract class MvxValueCombiner<TFirst, TSecond, TResult> : IMvxValueCombiner
    {
        public bool TryGetValue(IReadOnlyList<object> sourceValues, out object value)
        {
            if (sourceValues.Count == 2 && TryCast(sourceValues[0], out TFirst first) && TryCast(sourceValues[1], out TSecond second))
            {
                value = Convert(first, second);
                return true;
            }

            value = MvxBindingConstant.UnsetValue;
            return false;
        }

        protected abstract TResult Convert(TFirst first, TSecond second);

        private static bool TryCast<T>(object source, out T value)
        {
            if (source != MvxBindingConstant.UnsetValue && source is T typed)
            {
                value = typed;
                return true;
            }

            value = default;
            return source == null && default(T) == null;
        }
    }
}
