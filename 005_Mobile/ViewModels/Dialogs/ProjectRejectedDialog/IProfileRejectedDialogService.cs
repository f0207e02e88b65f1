namespace Mobile.ViewModels.Dialogs.ProjectRejectedDialog
{
    /// <summary>
    /// Tells the user the profile was rejected by the broker.
    /// </summary>
    public interface IProfileRejectedDialogService
    {
    }
}
