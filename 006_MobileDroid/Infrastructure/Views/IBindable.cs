using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A view that describes its bindings to a view model of type <typeparamref name="TViewModel"/>.
    /// </summary>
    public interface IBindable<TViewModel> : IMvxBindingContextOwner
    {
        TViewModel DataContext { get; set; }

        /// <summary>Tells when the bindings are to be created for the given data context.</summary>
        BindMode Prebind(TViewModel viewModel);

        void CreateBindings(IBindingSet bindingSet);
    }
}
