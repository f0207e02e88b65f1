/*
 * Carries the price a user drags on the fake protection line into the protection view model. The
 * view raises DirtyPriceChanged, and OnDirtyPriceChanged reads the view's DirtyPrice and writes it
 * to whichever view model SetValueImpl stored last. Nothing flows from the view model back to the
 * view.
 */
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Writes the price under the dragged fake protection line into the protection view model.
    /// </summary>
    public class ProtectionDirtyPriceBinding : MvxAndroidTargetBinding<FakeProtectionDetailsView, IChartProtectionViewModel>
    {
        private readonly FakeProtectionDetailsView _view;
        private IChartProtectionViewModel _viewModel;

        public ProtectionDirtyPriceBinding(FakeProtectionDetailsView view) : base(view)
        {
            _view = view;
            _view.DirtyPriceChanged += OnDirtyPriceChanged;
        }

        protected override void SetValueImpl(FakeProtectionDetailsView target, IChartProtectionViewModel value)
        {
            _viewModel = value;
        }

        private void OnDirtyPriceChanged()
        {
            // Drags made before a view model is bound, or after Dispose clears it, are dropped.
            if (_viewModel != null)
            {
                _viewModel.DirtyPrice = _view.DirtyPrice;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.DirtyPriceChanged -= OnDirtyPriceChanged;
                _viewModel = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
