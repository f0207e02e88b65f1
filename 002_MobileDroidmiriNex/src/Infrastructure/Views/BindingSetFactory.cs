/*
 * Creates MvvmCross fluent binding sets for a view and returns them behind the platform-neutral
 * IBindingSet wrapper.
 */
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public class BindingSetFactory : Droid.Infrastructure.Views.IBindingSetFactory
    {
        public Droid.Infrastructure.Views.IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner
        {
            return new BindingSetWrapper<TView, TViewModel>(new MvxFluentBindingDescriptionSet<TView, TViewModel>(view));
        }
    }
}
