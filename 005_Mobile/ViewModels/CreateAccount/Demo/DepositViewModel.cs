/*
 * Holds the demo deposit and its validation error; it starts at 10,000, which is one of the
 * offered amounts.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    /// <summary>
    /// The demo deposit: one of the offered amounts or a typed one.
    /// </summary>
    public class DepositViewModel : ViewModelBase, IViewModelWithValidation
    {
        private decimal? _value = 10000m;

        public IReadOnlyList<decimal> PredefinedValues { get; } = new[] { 1000m, 5000m, 10000m, 50000m, 100000m };

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal? Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    // Checked only on change, so the valid start has no error; null, zero or less
                    // sets the message, matching the case where the form skips creation.
                    Errors[nameof(Value)] = value is decimal deposit && deposit > 0 ? null : "Enter a deposit";
                }
            }
        }
    }
}
