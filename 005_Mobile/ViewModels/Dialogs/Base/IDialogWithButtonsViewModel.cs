namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// A dialog view model with up to three buttons; a null button is not shown.
    /// </summary>
    public interface IDialogWithButtonsViewModel<TResult> : IDialogViewModel<TResult>
    {
        IDialogButtonViewModel PositiveButtonViewModel { get; }

        IDialogButtonViewModel NegativeButtonViewModel { get; }

        IDialogButtonViewModel NeutralButtonViewModel { get; }
    }
}
