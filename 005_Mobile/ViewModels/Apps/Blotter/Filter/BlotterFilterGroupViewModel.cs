using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// A group of filter switches: checked when all of its switches are, checking it checks them all;
    /// tells once per change by the user (its check box sets IsChecked through its binding, then its click
    /// runs ToggleIsCheckedCommand).
    /// </summary>
    public class BlotterFilterGroupViewModel : ViewModelBase, ICheckBoxTreeGroupViewModel
    {
        private readonly IReadOnlyList<BlotterFilterItemViewModel> _items;
        private bool _isUpdating;

        public BlotterFilterGroupViewModel(string title, IReadOnlyList<BlotterFilterItemViewModel> items)
        {
            Title = title;
            _items = items;
            foreach (BlotterFilterItemViewModel item in items)
            {
                item.IsCheckedChanged += OnItemChanged;
            }

            ToggleIsCheckedCommand = new MobileCommand(() => Changed?.Invoke());
        }

        public event Action Changed;

        public string Title { get; }

        public IReadOnlyList<ICheckBoxTreeItemViewModel> Items => _items;

        public IEnumerable<BlotterFilterItemViewModel> FilterItems => _items;

        public bool IsChecked
        {
            get => _items.Count > 0 && _items.All(i => i.IsChecked);
            set
            {
                foreach (BlotterFilterItemViewModel item in _items)
                {
                    item.IsChecked = value;
                }

                RaisePropertyChanged(nameof(IsChecked));
            }
        }

        public bool IsUpdating
        {
            get => _isUpdating;
            set => SetProperty(ref _isUpdating, value);
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }

        /// <summary>The words of a name written in one piece (e.g. an enum member).</summary>
        public static string ToWords(string name)
        {
            return Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }

        private void OnItemChanged()
        {
            RaisePropertyChanged(nameof(IsChecked));
            Changed?.Invoke();
        }
    }
}
