/*
 * Holds a group's name, its fixed list of symbol rows and whether those rows are shown. Toggling
 * flips IsExpanded, and a real change raises IsExpandedChanged so the owning list can rebuild.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// A heading of the symbol picker that shows or hides its symbols when tapped.
    /// </summary>
    public abstract class ExpandableSymbolsGroupViewModelBase : ViewModelBase, IExpandableGroup<ILightSymbolViewModel>
    {
        /// <summary>
        /// False by default, so every group starts collapsed.
        /// </summary>
        private bool _isExpanded;

        protected ExpandableSymbolsGroupViewModelBase(string name, IReadOnlyList<ILightSymbolViewModel> symbols)
        {
            Name = name;
            Symbols = symbols;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        /// <summary>
        /// Raised after the property notification, and only when the value actually changed;
        /// setting the same value raises nothing.
        /// </summary>
        public event Action IsExpandedChanged;

        public string Name { get; }

        public IReadOnlyList<ILightSymbolViewModel> Symbols { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (SetProperty(ref _isExpanded, value))
                {
                    IsExpandedChanged?.Invoke();
                }
            }
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
