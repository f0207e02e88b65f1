/*
 * Turns a three-way chart tutorial prompt into a single awaitable answer: each command tries to
 * complete the same task completion source, so the first answer wins and later ones are ignored.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
    public class ChartTutorialConfirmationDialogFragmentViewModel : ViewModelBase, IChartTutorialConfirmationDialogFragmentViewModel
    {
        /// <summary>
        /// Continuations run asynchronously, so code that awaits Result does not run inside the
        /// command that answered.
        /// </summary>
        private readonly TaskCompletionSource<ChartTutorialConfirmationResult> _result =
            new TaskCompletionSource<ChartTutorialConfirmationResult>(TaskCreationOptions.RunContinuationsAsynchronously);

        public ChartTutorialConfirmationDialogFragmentViewModel()
        {
            NoThanksCommand = new MobileCommand(() => _result.TrySetResult(ChartTutorialConfirmationResult.NoThanks));
            LaterCommand = new MobileCommand(() => _result.TrySetResult(ChartTutorialConfirmationResult.Later));
            StartCommand = new MobileCommand(() => _result.TrySetResult(ChartTutorialConfirmationResult.Start));
        }

        public string AnalyticScreenId => "Chart tutorial confirmation";

        public IMobileCommand NoThanksCommand { get; }

        public IMobileCommand LaterCommand { get; }

        public IMobileCommand StartCommand { get; }

        /// <summary>Later, when the dialog is closed without an answer.</summary>
        public Task<ChartTutorialConfirmationResult> Result => _result.Task;

        public void Dismiss()
        {
            // Does nothing if a button has already answered, because the task completes only once.
            _result.TrySetResult(ChartTutorialConfirmationResult.Later);
        }
    }
}
