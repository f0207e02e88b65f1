/*
 * Opening offer of the tutorial. Its two commands run the actions given by the owner, which in
 * TutorialViewModel start the first step or end the tour.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    public sealed class StartStepViewModel : ViewModelBase, IStartStepViewModel
    {
        public StartStepViewModel(Action start, Action notNow)
        {
            StartCommand = new MobileCommand(start);
            NotNowCommand = new MobileCommand(notNow);
        }

        public string Text => "Take a quick tour of the main screen?";

        public string LottieFileName => null;

        public IMobileCommand StartCommand { get; }

        public IMobileCommand NotNowCommand { get; }
    }
}
