/*
 * A dialog that code can close, as DismissAll does.
 */
namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker
{
    public interface IDismissibleDialog
    {
        void Dismiss();
    }
}
