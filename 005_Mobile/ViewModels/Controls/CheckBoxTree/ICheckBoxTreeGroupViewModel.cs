using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// A group of a check box tree: checking it checks all its entries.
    /// </summary>
    public interface ICheckBoxTreeGroupViewModel : ICheckBoxTreeItemViewModel
    {
        IReadOnlyList<ICheckBoxTreeItemViewModel> Items { get; }

        bool IsUpdating { get; }
    }
}
