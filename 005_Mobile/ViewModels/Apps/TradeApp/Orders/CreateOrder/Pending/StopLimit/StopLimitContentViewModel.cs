using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    /// <summary>
    /// How far (in pips) past the stop price a stop limit order may still fill.
    /// </summary>
    public sealed class StopLimitContentViewModel : ViewModelBase, IViewModelWithValidation
    {
        private decimal _limitRange = 10m;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal LimitRange
        {
            get => _limitRange;
            set
            {
                SetProperty(ref _limitRange, value);
                Errors[nameof(LimitRange)] = value <= 0 ? "Enter a range above zero." : null;
            }
        }
    }
}
