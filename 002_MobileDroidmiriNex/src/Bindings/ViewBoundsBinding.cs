/*
 * Copies a view's bounds into a bound view model. The view model's Bounds is set whenever the view
 * raises BoundsChanged, and once right after a new view model is bound. Data flows only from the
 * view to the view model, although the default mode is two-way.
 */
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class ViewBoundsBinding : MvxAndroidTargetBinding<IViewWithBounds, IBoundsViewModel>
    {
        private readonly IViewWithBounds _view;
        private IBoundsViewModel _boundsViewModel;

        public ViewBoundsBinding(IViewWithBounds view) : base(view)
        {
            _view = view;
            _view.BoundsChanged += OnBoundsChanged;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(IViewWithBounds target, IBoundsViewModel value)
        {
            _boundsViewModel = value;
            // Pushes the current bounds at once, so a new view model does not wait for the next
            // change.
            OnBoundsChanged();
        }

        private void OnBoundsChanged()
        {
            if (_boundsViewModel != null)
            {
                _boundsViewModel.Bounds = _view.Bounds;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            _view.BoundsChanged -= OnBoundsChanged;
            base.Dispose(isDisposing);
        }
    }
}
