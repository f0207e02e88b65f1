/*
 * Wraps one chart drawing as a row in an expandable list. Expansion is local view state reported
 * through IsExpandedChanged, the lock state reads and writes the drawing itself, and removal is
 * handed to the callback the owner supplied.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// A drawing in the list of the chart's drawings: expands to its settings, locks, and removes itself.
    /// </summary>
    public sealed class DrawingViewModel : ViewModelBase, IExpandableGroup
    {
        private readonly IMainThreadDrawing _drawing;
        private bool _isExpanded;

        public DrawingViewModel(IMainThreadDrawing drawing, string title, IReadOnlyList<object> parameters, Action<DrawingViewModel> remove)
        {
            _drawing = drawing;
            Title = title;
            Parameters = parameters;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
            ToggleLockCommand = new MobileCommand(() => IsLocked = !IsLocked);
            // The row passes itself, so the owner can find and drop this exact entry.
            RemoveCommand = new MobileCommand(() => remove(this));
        }

        public event Action IsExpandedChanged;

        public IMainThreadDrawing Drawing => _drawing;

        public string Title { get; }

        /// <summary>The setting rows shown under the drawing while it is expanded.</summary>
        public IReadOnlyList<object> Parameters { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // The event fires only when SetProperty reports a real change, so assigning the
                // current value again notifies nobody.
                if (SetProperty(ref _isExpanded, value))
                {
                    IsExpandedChanged?.Invoke();
                }
            }
        }

        public bool IsLocked
        {
            // No field backs this: the drawing holds the state, so a lock changed elsewhere shows
            // on the next read, but this class raises no notification for it.
            get => _drawing.IsLocked;
            set
            {
                // Comparing first avoids writing to the drawing and raising PropertyChanged when
                // nothing changes.
                if (_drawing.IsLocked != value)
                {
                    _drawing.IsLocked = value;
                    RaisePropertyChanged();
                }
            }
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        public IMobileCommand ToggleLockCommand { get; }

        public IMobileCommand RemoveCommand { get; }
    }
}
