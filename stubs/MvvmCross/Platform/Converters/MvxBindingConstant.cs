// Stand-in for MvvmCross: marker values a converter returns instead of a value.
namespace MvvmCross.Platform.Converters
{
    public static class MvxBindingConstant
    {
        /// <summary>No value: the binding falls back to its fallback value.</summary>
        public static readonly object UnsetValue = new object();

        /// <summary>The binding leaves the other side untouched.</summary>
        public static readonly object DoNothing = new object();
    }
}
