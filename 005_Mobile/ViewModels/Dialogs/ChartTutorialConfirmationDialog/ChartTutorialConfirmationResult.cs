/*
 * Lists the answers that the chart tutorial prompt can complete with.
 */
namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
    public enum ChartTutorialConfirmationResult
    {
        NoThanks,
        Later,
        Start
    }
}
