/*
 * One tutorial step holding the state shown and its progress value. Its button and a tap anywhere
 * run the same next action supplied by the owner.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// A step that moves on with its button or with a tap anywhere.
    /// </summary>
    public sealed class TutorialStepViewModel : ViewModelBase, ITutorialStepViewModel
    {
        public TutorialStepViewModel(TutorialState state, int progressBarValue, bool isLast, Action next)
        {
            State = state;
            ProgressBarValue = progressBarValue;
            // Only the last step's button reads Finish; its next action then ends the tour in
            // TutorialViewModel.
            ButtonName = isLast ? "Finish" : "Next";
            NextCommand = new MobileCommand(next);
        }

        public TutorialState State { get; }

        public string Text => State.Text;

        public string ButtonName { get; }

        public bool HasButton => true;

        public int ProgressBarValue { get; }

        public bool HasProgressBar => true;

        public string LottieFileName => null;

        public IMobileCommand NextCommand { get; }

        /// <summary>
        /// This is the same instance as NextCommand, so a tap always does exactly what the button
        /// does.
        /// </summary>
        public IMobileCommand ClickCommand => NextCommand;
    }
}
