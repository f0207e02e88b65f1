using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// The copying accounts of one broker: the group is checked when all of them are, and checking
    /// it checks them all. Its check box sets IsChecked through its binding, then its click runs
    /// ToggleIsCheckedCommand, which tells the user's change.
    /// </summary>
    public sealed class EmailStatementsGroupViewModel : ViewModelBase, ICheckBoxTreeGroupViewModel
    {
        private readonly IReadOnlyList<EmailStatementsItemViewModel> _items;
        private bool _isUpdating;

        public EmailStatementsGroupViewModel(string title, IReadOnlyList<EmailStatementsItemViewModel> items)
        {
            Title = title;
            _items = items;
            foreach (EmailStatementsItemViewModel item in items)
            {
                item.IsCheckedChanged += OnItemIsCheckedChanged;
            }

            ToggleIsCheckedCommand = new MobileCommand(() => IsCheckedChanged?.Invoke());
        }

        /// <summary>Raised when the user checks or unchecks the group.</summary>
        public event Action IsCheckedChanged;

        public string Title { get; }

        public IReadOnlyList<ICheckBoxTreeItemViewModel> Items => _items;

        public bool IsChecked
        {
            get => _items.Count > 0 && _items.All(i => i.IsChecked);
            set
            {
                _isUpdating = true;
                foreach (EmailStatementsItemViewModel item in _items)
                {
                    item.IsChecked = value;
                }

                _isUpdating = false;
                OnItemIsCheckedChanged();
            }
        }

        public bool IsUpdating { get; private set; }

        public IMobileCommand ToggleIsCheckedCommand { get; }

        public void SetIsUpdating(bool isUpdating)
        {
            IsUpdating = isUpdating;
            RaisePropertyChanged(nameof(IsUpdating));
        }

        private void OnItemIsCheckedChanged()
        {
            if (_isUpdating)
            {
                return;
            }

            RaisePropertyChanged(nameof(IsChecked));
        }
    }
}
