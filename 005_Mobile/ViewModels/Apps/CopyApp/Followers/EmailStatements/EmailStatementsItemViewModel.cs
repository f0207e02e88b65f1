using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// One copying account whose statements can be sent by e-mail.
    /// </summary>
    public sealed class EmailStatementsItemViewModel : ViewModelBase, ISimpleCheckBoxTreeItemViewModel
    {
        private bool _isChecked;

        public EmailStatementsItemViewModel(string title, bool isChecked)
        {
            Title = title;
            _isChecked = isChecked;
            ToggleIsCheckedCommand = new MobileCommand(() => IsChecked = !IsChecked);
        }

        public event Action IsCheckedChanged;

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (SetProperty(ref _isChecked, value))
                {
                    IsCheckedChanged?.Invoke();
                }
            }
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }
    }
}
