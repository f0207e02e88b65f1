/*
 * The two dialog buttons, positive and negative.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum DialogButton
    {
        Positive,
        Negative
    }
}
