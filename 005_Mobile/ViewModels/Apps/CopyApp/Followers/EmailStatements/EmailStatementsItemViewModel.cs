using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// One copying account whose statements can be sent by e-mail. Its check box sets IsChecked through
    /// its binding, then its click runs ToggleIsCheckedCommand, which tells the user's change.
    /// </summary>
    public sealed class EmailStatementsItemViewModel : ViewModelBase, ISimpleCheckBoxTreeItemViewModel
    {
        private bool _isChecked;

        public EmailStatementsItemViewModel(string title, bool isChecked)
        {
            Title = title;
            _isChecked = isChecked;
            ToggleIsCheckedCommand = new MobileCommand(() => IsCheckedChanged?.Invoke());
        }

        /// <summary>Raised when the user checks or unchecks the account.</summary>
        public event Action IsCheckedChanged;

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }
    }
}
