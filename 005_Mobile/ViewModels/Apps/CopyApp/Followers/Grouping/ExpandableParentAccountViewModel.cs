/*
 * A parent account heading paired with the copyings made into it. Expanding or collapsing the
 * heading notifies listeners so that the flat list can show or hide those copyings.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    /// <summary>
    /// A parent account with the copyings made into it; collapsing it hides them.
    /// </summary>
    public sealed class ExpandableParentAccountViewModel : ViewModelBase, IExpandableParentAccountViewModel, IExpandableGroup<FollowerViewModel>
    {
        /// <summary>
        /// Every account starts expanded, so its copyings are listed at first.
        /// </summary>
        private bool _isExpanded = true;

        public ExpandableParentAccountViewModel(IParentAccountViewModel accountViewModel, IReadOnlyList<FollowerViewModel> followers)
        {
            AccountViewModel = accountViewModel;
            Followers = followers;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public event Action IsExpandedChanged;

        public IParentAccountViewModel AccountViewModel { get; }

        public IReadOnlyList<FollowerViewModel> Followers { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // The event fires only when SetProperty reports a real change, so setting the same
                // value again does not trigger a rebuild.
                if (SetProperty(ref _isExpanded, value))
                {
                    IsExpandedChanged?.Invoke();
                }
            }
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
