using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// One switch of the feed filter: an event kind, an alias or a broker message topic. Its check box sets
    /// IsChecked through its binding, then its click runs ToggleIsCheckedCommand, which tells the user's change.
    /// </summary>
    public sealed class BlotterFilterItemViewModel : ViewModelBase, ISimpleCheckBoxTreeItemViewModel
    {
        private bool _isChecked;

        public BlotterFilterItemViewModel(object key, string title, bool isChecked)
        {
            Key = key;
            Title = title;
            _isChecked = isChecked;
            ToggleIsCheckedCommand = new MobileCommand(() => IsCheckedChanged?.Invoke());
        }

        /// <summary>Raised when the user switched it.</summary>
        public event Action IsCheckedChanged;

        public object Key { get; }

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }
    }
}
