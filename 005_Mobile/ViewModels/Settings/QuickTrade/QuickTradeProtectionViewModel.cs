/*
 * Edits one quick trade protection through delegates handed in by the caller, so the same class
 * serves take profit directly and stop loss through a subclass. The enabled flag is read and
 * written live through the delegates. The pips value is kept locally and passed to the setter only
 * when it lies in range, so an invalid entry shows an error without being stored.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    /// <summary>
    /// A protection of quick trades, read from and kept in the quick trade settings; a distance outside
    /// 0.1 to 100000 pips is shown as an error and not kept.
    /// </summary>
    public class QuickTradeProtectionViewModel : ViewModelBase, IProtectionViewModel
    {
        private const decimal MinPips = 0.1m;
        private const decimal MaxPips = 100000m;
        private readonly Func<bool> _getIsEnabled;
        private readonly Action<bool> _setIsEnabled;
        private readonly Action<decimal> _setPips;
        private decimal _pipsValue;

        public QuickTradeProtectionViewModel(Func<bool> getIsEnabled, Action<bool> setIsEnabled, decimal pips, Action<decimal> setPips, decimal pipsDefaultValue)
        {
            _getIsEnabled = getIsEnabled;
            _setIsEnabled = setIsEnabled;
            _setPips = setPips;
            // The initial pips value is a snapshot; the getter never rereads settings.
            _pipsValue = pips;
            PipsDefaultValue = pipsDefaultValue;
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsEnabled
        {
            get => _getIsEnabled();
            set
            {
                // Comparing against the live getter avoids rewriting the same flag and raising a
                // change notification.
                if (value == _getIsEnabled())
                {
                    return;
                }

                _setIsEnabled(value);
                RaisePropertyChanged();
            }
        }

        public decimal PipsValue
        {
            get => _pipsValue;
            set
            {
                if (!SetProperty(ref _pipsValue, value))
                {
                    return;
                }

                // The check is inclusive: 100000 passes, while 100000.1 fails and only sets the
                // error.
                bool isValid = value >= MinPips && value <= MaxPips;
                Errors[nameof(PipsValue)] = isValid ? null : $"Enter a value from {MinPips} to {MaxPips}";
                if (isValid)
                {
                    _setPips(value);
                }
            }
        }

        public decimal PipsDefaultValue { get; }
    }
}
