using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// One part of the feed filter, as a check box tree.
    /// </summary>
    public interface IBlotterFilterSettingsViewModel : INavigatableViewModel
    {
        ICheckBoxTreeGroupViewModel AllItemsGroupViewModel { get; }

        bool IsLoading { get; }
    }
}
