using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// The dialog where the user picks one of the favourite chart periods, or goes on to all periods.
    /// </summary>
    public interface IFavoriteChartFramePeriodsViewModel : IDialogViewModel
    {
    }
}
