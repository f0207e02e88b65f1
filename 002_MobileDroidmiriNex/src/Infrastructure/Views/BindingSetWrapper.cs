/*
 * Wraps an MvvmCross fluent binding set so callers can apply it through IBindingSet, while typed
 * code can still reach the inner set.
 */
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public class BindingSetWrapper<TView, TViewModel> : Droid.Infrastructure.Views.IBindingSet
        where TView : class, IMvxBindingContextOwner
    {
        public BindingSetWrapper(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            BindingSet = bindingSet;
        }

        public MvxFluentBindingDescriptionSet<TView, TViewModel> BindingSet { get; }

        public void Apply()
        {
            BindingSet.Apply();
        }
    }
}
