/*
 * Flattens the groups into one observable list, each group followed by its symbols when it is
 * expanded. Any group's expand change rebuilds the list from scratch.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// The groups with the symbols of the expanded ones under them, as one list.
    /// </summary>
    public sealed class SymbolTreeAdapter : ObservableCollection<object>, IExpandableCollectionAdapter
    {
        private readonly IReadOnlyList<ExpandableSymbolsGroupViewModelBase> _groups;

        public SymbolTreeAdapter(IReadOnlyList<ExpandableSymbolsGroupViewModelBase> groups)
        {
            _groups = groups;
            foreach (ExpandableSymbolsGroupViewModelBase group in groups)
            {
                group.IsExpandedChanged += Rebuild;
            }

            // Builds the first list; groups start collapsed, so it holds just the headings.
            Rebuild();
        }

        private void Rebuild()
        {
            // Clears and re-adds every time. Group A expanded with two symbols and group B
            // collapsed give A, its two symbols, then B.
            Clear();
            foreach (ExpandableSymbolsGroupViewModelBase group in _groups)
            {
                Add(group);
                if (!group.IsExpanded)
                {
                    continue;
                }

                foreach (ILightSymbolViewModel symbol in group.Symbols)
                {
                    Add(symbol);
                }
            }
        }
    }
}
