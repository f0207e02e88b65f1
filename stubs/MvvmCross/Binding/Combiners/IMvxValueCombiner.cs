// Stand-in for MvvmCross: makes one target value out of several source values.
using System.Collections.Generic;

namespace MvvmCross.Binding.Combiners
{
    public interface IMvxValueCombiner
    {
        /// <summary>Each source value is UnsetValue where its path is not available.</summary>
        bool TryGetValue(IReadOnlyList<object> sourceValues, out object value);
    }
}
