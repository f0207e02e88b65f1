/*
 * Holds the user's picks in the advanced part of the new-account form and hands them as typed
 * values to the form that opens the account. Leverage and arrangement are stored as option view
 * models typed object so pickers can bind them, and LeverageValue and AccountArrangementType cast
 * them back. Every change goes through SetProperty, which the owning form listens to in order to
 * refresh its summary.
 */
using System.Collections;
using System.Linq;
using Common.Domain.Account;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// The collapsible part of the new-account form: leverage, hedging or netting, swap-free.
    /// </summary>
    public class AdvancedAccountSettingsViewModel : ViewModelBase, IAdvancedAccountSettingsViewModel
    {
        /// <summary>
        /// Offered leverages in order; DefaultLeverage must be one of them, or First in the
        /// constructor throws.
        /// </summary>
        private static readonly int[] LeverageValues = { 1, 10, 50, 100, 200, 500 };
        private const int DefaultLeverage = 100;

        private bool _isExpanded;
        private bool _isSwapFree;
        private object _leverage;
        private object _selectedAccountArrangementType;

        public AdvancedAccountSettingsViewModel()
        {
            LeverageViewModel[] leverages = LeverageValues.Select(v => new LeverageViewModel(v)).ToArray();
            Leverages = leverages;
            // 100 is preselected; the setter never stores anything but a LeverageViewModel, so the
            // cast in LeverageValue holds.
            _leverage = leverages.First(l => l.Value == DefaultLeverage);
            var arrangements = new[]
            {
                new ListOptionViewModelWithValue<AccountArrangementType>(AccountArrangementType.Hedging, "Hedging"),
                new ListOptionViewModelWithValue<AccountArrangementType>(AccountArrangementType.Netting, "Netting")
            };
            AccountArrangements = arrangements;
            // Hedging, first in the list, is the starting arrangement.
            _selectedAccountArrangementType = arrangements[0];
            // IsExpanded has a private setter, so this command is the only way to expand or
            // collapse the section.
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public bool IsAccountArrangementTypeVisible => true;

        public bool IsSwapFreeEnabled => true;

        public bool IsSwapFree
        {
            get => _isSwapFree;
            set => SetProperty(ref _isSwapFree, value);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            private set => SetProperty(ref _isExpanded, value);
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        public IEnumerable Leverages { get; }

        public object Leverage
        {
            get => _leverage;
            set
            {
                // Anything else, such as null from a cleared picker, is ignored and the last pick
                // stays.
                if (value is LeverageViewModel)
                {
                    SetProperty(ref _leverage, value);
                }
            }
        }

        public IEnumerable AccountArrangements { get; }

        public object SelectedAccountArrangementType
        {
            get => _selectedAccountArrangementType;
            set
            {
                // Same guard as Leverage, which keeps the cast in AccountArrangementType valid.
                if (value is IListOptionViewModelWithValue<AccountArrangementType>)
                {
                    SetProperty(ref _selectedAccountArrangementType, value);
                }
            }
        }

        public int LeverageValue => ((LeverageViewModel)_leverage).Value;

        public AccountArrangementType AccountArrangementType =>
            ((IListOptionViewModelWithValue<AccountArrangementType>)_selectedAccountArrangementType).Value;
    }
}
