using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// A drawing in the list of the chart's drawings: expands to its settings, locks, and removes itself.
    /// </summary>
    public sealed class DrawingViewModel : ViewModelBase
    {
        private bool _isExpanded;
        private bool _isLocked;

        public DrawingViewModel(string title, bool isLocked, Action<DrawingViewModel> remove)
        {
            Title = title;
            _isLocked = isLocked;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
            ToggleLockCommand = new MobileCommand(() => IsLocked = !IsLocked);
            RemoveCommand = new MobileCommand(() => remove(this));
        }

        public string Title { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public bool IsLocked
        {
            get => _isLocked;
            set => SetProperty(ref _isLocked, value);
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        public IMobileCommand ToggleLockCommand { get; }

        public IMobileCommand RemoveCommand { get; }
    }
}
