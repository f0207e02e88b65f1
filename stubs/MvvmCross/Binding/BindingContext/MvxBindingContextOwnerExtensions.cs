// Stand-in for MvvmCross: starts a fluent binding set on a binding context owner.
namespace MvvmCross.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget owner)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(owner);
        }
    }
}
