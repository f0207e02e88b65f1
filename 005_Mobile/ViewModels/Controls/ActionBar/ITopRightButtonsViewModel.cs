using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The toolbar buttons at the right of the action bar, those of the screen on top.
    /// </summary>
    public interface ITopRightButtonsViewModel
    {
        IUIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection { get; }
    }
}
