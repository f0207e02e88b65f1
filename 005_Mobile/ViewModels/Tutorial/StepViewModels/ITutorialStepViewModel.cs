using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// The tutorial step on screen: its text, the next button and the progress through the steps.
    /// </summary>
    public interface ITutorialStepViewModel : INotifyPropertyChanged
    {
        TutorialState State { get; }

        string Text { get; }

        string ButtonName { get; }

        bool HasButton { get; }

        /// <summary>How far through the tutorial this step is, 0 to 100.</summary>
        int ProgressBarValue { get; }

        bool HasProgressBar { get; }

        string LottieFileName { get; }

        IMobileCommand NextCommand { get; }

        /// <summary>A tap elsewhere on the screen while the step is shown.</summary>
        IMobileCommand ClickCommand { get; }
    }
}
