namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDismissibleDialog
    {
        void Dismiss();
    }
}
