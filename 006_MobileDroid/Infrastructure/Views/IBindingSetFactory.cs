/*
 * Contract for building an MvvmCross binding set for a view and a view model type.
 */
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    public interface IBindingSetFactory
    {
        IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner;
    }
}
