/*
 * Drives the main-screen tour as a small state machine: nothing shown, then the start offer, then
 * one step at a time, then nothing again. The start offer exists only when the build configuration
 * enables tutorials; its start action calls ShowStep(0) and its decline calls Finish. Each step's
 * next action calls ShowStep with the following index, so the last step's button moves past the
 * end and ShowStep finishes the tour.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Tutorial;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// Offers the tour when the build shows tutorials, then walks through the steps of the main
    /// screen (menu, watchlist, prices) until the last one is done or the user declines.
    /// </summary>
    [Export(typeof(ITutorialViewModel), InstanceKind.SingleInstance)]
    public class TutorialViewModel : ViewModelBase, ITutorialViewModel
    {
        /// <summary>
        /// This is the order in which steps are shown. Progress divides by the array length, so
        /// adding a step rescales every progress value.
        /// </summary>
        private static readonly TutorialState[] _steps =
        {
            new TutorialState(TutorialStep.Step0, "Open the menu to switch accounts, change settings or sign out."),
            new TutorialState(TutorialStep.Step5, "Your watchlist: tap a symbol to see its chart and trade it."),
            new TutorialState(TutorialStep.Step6, "Sell and buy prices update live.")
        };

        private ITutorialStepViewModel _tutorialStepViewModel;
        private IStartStepViewModel _startStepViewModel;

        public TutorialViewModel(IBuildConfiguration buildConfiguration)
        {
            if (buildConfiguration.ShowTutorial)
            {
                _startStepViewModel = new StartStepViewModel(() => ShowStep(0), Finish);
            }
        }

        public ITutorialStepViewModel TutorialStepViewModel
        {
            get => _tutorialStepViewModel;
            private set => SetProperty(ref _tutorialStepViewModel, value);
        }

        public IStartStepViewModel StartStepViewModel
        {
            get => _startStepViewModel;
            private set
            {
                if (SetProperty(ref _startStepViewModel, value))
                {
                    // HandleEvents depends on both step properties. The TutorialStepViewModel
                    // setter does not raise it, so ShowStep and Finish raise it themselves.
                    RaisePropertyChanged(nameof(HandleEvents));
                }
            }
        }

        public bool HandleEvents => StartStepViewModel != null || TutorialStepViewModel != null;

        public bool ShowBalanceLine => true;

        private void ShowStep(int index)
        {
            // Clears the offer when the tour begins. On later steps it is already null, and
            // nothing is raised.
            StartStepViewModel = null;
            if (index >= _steps.Length)
            {
                Finish();
                return;
            }

            bool isLast = index == _steps.Length - 1;
            // Progress is the integer percentage of steps reached: with three steps, 1*100/3 = 33,
            // then 66, then 100.
            TutorialStepViewModel = new TutorialStepViewModel(_steps[index], (index + 1) * 100 / _steps.Length, isLast, () => ShowStep(index + 1));
            RaisePropertyChanged(nameof(HandleEvents));
        }

        private void Finish()
        {
            StartStepViewModel = null;
            TutorialStepViewModel = null;
            RaisePropertyChanged(nameof(HandleEvents));
        }
    }
}
