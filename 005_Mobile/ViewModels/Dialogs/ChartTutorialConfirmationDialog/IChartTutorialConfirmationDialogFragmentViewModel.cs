using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
    /// <summary>
    /// Offers the chart tutorial: never, later or now.
    /// </summary>
    public interface IChartTutorialConfirmationDialogFragmentViewModel : IDialogViewModel
    {
        IMobileCommand NoThanksCommand { get; }

        IMobileCommand LaterCommand { get; }

        IMobileCommand StartCommand { get; }
    }
}
