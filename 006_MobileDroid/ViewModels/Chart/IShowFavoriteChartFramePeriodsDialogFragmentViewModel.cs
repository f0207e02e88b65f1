using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// The dialog listing the favourite chart periods, with a way to all periods.
    /// </summary>
    public interface IShowFavoriteChartFramePeriodsDialogFragmentViewModel : IDialogViewModel
    {
        IUIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }

        IMobileCommand NavigateToTabbedPeriodSelector { get; }

        IMobileCommand CloseCommand { get; }
    }
}
