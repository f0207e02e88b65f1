/*
 * Wraps each view in a new BindingBehavior that shares the one IBindingSetFactory given to this
 * factory's constructor.
 */
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    public class BindingBehaviorFactory : IBindingBehaviorFactory
    {
        private readonly IBindingSetFactory _bindingSetFactory;

        public BindingBehaviorFactory(IBindingSetFactory bindingSetFactory)
        {
            _bindingSetFactory = bindingSetFactory;
        }

        /// <summary>
        /// TViewModel cannot be inferred from the view argument, so callers must name both type
        /// arguments.
        /// </summary>
        public IBindingBehavior Create<TView, TViewModel>(TView view)
            where TView : class, IBindable<TViewModel>, IMvxBindingContextOwner
        {
            return new BindingBehavior<TView, TViewModel>(view, _bindingSetFactory);
        }
    }
}
