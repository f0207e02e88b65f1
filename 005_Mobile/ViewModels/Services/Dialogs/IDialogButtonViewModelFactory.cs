namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// Makes the button view models of dialogs.
    /// </summary>
    public interface IDialogButtonViewModelFactory
    {
    }
}
