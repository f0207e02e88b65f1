using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// A view model shown as a dialog on top of the back stack.
    /// </summary>
    public interface IDialogViewModel : INavigatableViewModel
    {
    }
}
