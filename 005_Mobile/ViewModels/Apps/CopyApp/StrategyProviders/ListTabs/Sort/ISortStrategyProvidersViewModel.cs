using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Sort
{
    /// <summary>
    /// The dialog where the user picks the order of the list of strategies.
    /// </summary>
    public interface ISortStrategyProvidersViewModel : IDialogViewModel
    {
    }
}
