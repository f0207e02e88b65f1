using System.Collections.Generic;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// A screen's view model that puts buttons into the action bar while it is on top.
    /// </summary>
    public interface ITabToolbarItemsProvider
    {
        IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }
    }
}
